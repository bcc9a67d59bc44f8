// Stand-in for the vendor framework (com.biz.brarivan.cloud.app): the ingredients-watch tile. It is a
// calletia.shared.BrarivanArticleDetail (the details collection and template selectors take it as one), so it is
// compiled with the app.
using System.ComponentModel;
using calletia.shared;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.transactions;

namespace com.biz.brarivan.cloud.app
{
    /// <summary>
    /// The tile that watches an article's ingredients (ABO): whether the article is watched, and whether a change of
    /// its product data waits to be acknowledged.
    /// </summary>
    public class BrarivanArticleDetail4ABO : BrarivanArticleDetail, INotifyPropertyChanged
    {
        private BrarivanArticle _currentArticle;
        private ABO _abo0;

        public BrarivanArticleDetail4ABO(IBrarivanDataBeanContext context) : base(context) { }

        public event PropertyChangedEventHandler PropertyChanged;

        public FoodApp _foodApp { get; set; }

        public BrarivanArticle CurrentArticle { get { return _currentArticle; } set { _currentArticle = value; Changed(); } }

        /// <summary>The article's subscription, null when its ingredients are not watched.</summary>
        public ABO ABO0 { get { return _abo0; } set { _abo0 = value; Changed(); } }

        public new PRD PRD0 { get { return base.PRD0; } set { base.PRD0 = value; Changed(); } }

        /// <summary>The article's ingredients are watched; setting it starts or ends the watch on the server.</summary>
        public bool ObservedSelectedArticle4ABOEnabled
        {
            get { return _abo0 != null; }
            set { if (value != (_abo0 != null)) (DataBeanContext as IArticleWatchContext)?.watch(_currentArticle, "ABO", value, null); Changed(); }
        }

        /// <summary>Set when the user has seen the change: the server is told (and the change is no longer pending).</summary>
        public bool ObservedSelectedArticle4ABOAcknState
        {
            get { return false; }
            set { if (value && ObservedSelectedArticle4ABOAcknEnabled) (DataBeanContext as IArticleWatchContext)?.acknowledge(_currentArticle, "ABO"); Changed(); }
        }

        /// <summary>The watched product data changed and the change is not acknowledged yet.</summary>
        public bool ObservedSelectedArticle4ABOAcknEnabled { get { return _abo0 != null && _abo0.updated; } }

        /// <summary>Every observed value depends on the beans, so a bean change refreshes them all.</summary>
        private void Changed()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
