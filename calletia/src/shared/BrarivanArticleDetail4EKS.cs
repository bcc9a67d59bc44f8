// Stand-in for the vendor framework: the price-watch tile. It is a BrarivanArticleDetail (the details collection
// and template selectors take it as one), so it is compiled with the app, in the namespace its users import.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.transactions;

namespace calletia.shared
{
    /// <summary>
    /// The tile that watches an article's purchase price (EKS/ESP): whether a price watch is set, whether a price
    /// change beyond the alert limit waits to be acknowledged, and the alert limits to choose from.
    /// </summary>
    public class BrarivanArticleDetail4EKS : BrarivanArticleDetail, INotifyPropertyChanged
    {
        private BrarivanArticle _currentArticle;
        private EKS _eks0;
        private bool _acknState, _resolved;
        private readonly ObservableCollection<string> _suggestions = new ObservableCollection<string>();

        public BrarivanArticleDetail4EKS(IBrarivanDataBeanContext context) : base(context) { }

        public event PropertyChangedEventHandler PropertyChanged;

        public FoodApp _foodApp { get; set; }

        public BrarivanArticle CurrentArticle
        {
            get { return _currentArticle; }
            set { _currentArticle = value; _acknState = false; EKS0 = null; }
        }

        public new WST WST0 { get { return base.WST0; } set { base.WST0 = value; EKS0 = null; } }

        /// <summary>
        /// The article's purchase-price bean: set it, or leave it null to take it from the WST's list (the first
        /// one with a price watch, else the first one).
        /// </summary>
        public EKS EKS0
        {
            get
            {
                if (!_resolved)
                {
                    _resolved = true;
                    var list = (base.WST0 ?? (_currentArticle as WST) ?? _currentArticle?.WST0)?.EKSList;
                    if (list != null)
                        foreach (EKS eks in list)
                            if (_eks0 == null ? eks != null : (eks != null && _eks0.ESP == null && eks.ESP != null)) _eks0 = eks;
                    FillSuggestions();
                }
                return _eks0;
            }
            set { _eks0 = value; _resolved = value != null; if (_resolved) FillSuggestions(); Changed(); }
        }

        /// <summary>A price watch is set for the article.</summary>
        public bool ObservedSelectedArticle4EKSEnabled
        {
            get { return EKS0?.ESP != null; }
            set { if (value != ObservedSelectedArticle4EKSEnabled) Watch(value, null); }
        }

        /// <summary>The current price differs from the watched one by at least the alert limit (percent).</summary>
        public bool ObservedSelectedArticle4EKSAcknEnabled
        {
            get
            {
                var esp = EKS0?.ESP;
                if (esp == null || esp.espist <= 0d) return false;
                double? diff = esp.getPrzDifference(esp.espist);
                return diff.HasValue && diff.Value != 0d && Math.Abs(diff.Value) >= Math.Abs(esp.ESAPrz);
            }
        }

        /// <summary>The user acknowledged the price change shown; cleared when the article changes.</summary>
        public bool ObservedSelectedArticle4EKSAcknState
        {
            get { return _acknState; }
            set { _acknState = value; if (value && ObservedSelectedArticle4EKSAcknEnabled) (DataBeanContext as IArticleWatchContext)?.acknowledge(_currentArticle, "EKS"); Changed(); }
        }

        /// <summary>The alert limits to choose from: the first as given, the others as "notify at {0}" texts.</summary>
        public ObservableCollection<string> ObservedSelectedArticle4ESASuggestions { get { var resolve = EKS0; return _suggestions; } }

        /// <summary>The chosen alert limit (EKS.LimitChangePos), -1 when none.</summary>
        public int ObservedSelectedArticle4ESASelectedPos
        {
            get { return EKS0 == null ? -1 : EKS0.LimitChangePos; }
            set
            {
                var eks = EKS0;
                if (eks == null || value < 0 || value >= _suggestions.Count || eks.LimitChangePos == value) return;
                eks.LimitChangePos = value;
                Watch(true, value);
            }
        }

        /// <summary>Starts, changes or ends the price watch on the server; the transaction then brings the new EKS beans.</summary>
        private void Watch(bool on, int? limitPos)
        {
            (DataBeanContext as IArticleWatchContext)?.watch(_currentArticle, "EKS", on, limitPos);
            EKS0 = null;
            Changed();
        }

        private void FillSuggestions()
        {
            _suggestions.Clear();
            var limits = _eks0?.LimitSuggestionArray;
            if (limits == null) return;
            string template = (_foodApp ?? DefaultXamarinActivity.getFoodApp())?.Resources.getString("eks_detail_notify_prse_difference_at_value_notification");
            for (int i = 0; i < limits.Length; i++)
                _suggestions.Add(i == 0 || string.IsNullOrEmpty(template) ? limits[i] : template.Replace("{0}", limits[i]));
        }

        /// <summary>Every observed value depends on the beans, so a change refreshes them all.</summary>
        private void Changed()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
