/*
 * Lists an article's suggestion strings as tappable rows, marks the currently selected row, and
 * reports a tap back to a listener by index. The view binds to itself and exposes the details'
 * suggestion list and selected position. The first read of either property registers a value
 * converter in Resources, and the rows use it to choose a check icon and a bold font for the
 * selected entry. A row tap finds the index of the tapped string, plays a short press animation,
 * and then posts a runnable that calls the listener's esaLimitSelected.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using com.biz.brarivan.android;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;

using calletia.shared;

using Xamarin.Forms;

namespace calletia.forms
{
   public partial class ESASelectionPicker : ContentView, IContentFragment
    {
       private bool disposedYet = false;
       private readonly BrarivanArticleDetail4EKS _details = null;
       private readonly ESASelectionClickListener clickListener = null;

        /// <summary>
        /// Whichever of the two getters is read first adds the converter under this key; later
        /// reads find the key and reuse the same instance.
        /// </summary>
        public ObservableCollection<string> ObservedSelectedArticle4ESASuggestions
        {
            get 
            {
                if (!Resources.ContainsKey("ESASelectionPickerAttributeConverter"))
                {
                    Resources["ESASelectionPickerAttributeConverter"] = new ESASelectionPickerAttributeConverter{ _outer = this };
                }
                return _details.ObservedSelectedArticle4ESASuggestions;
            }
        }
        public int ObservedSelectedArticle4ESASelectedPos
        {
            get 
            {
                if (!Resources.ContainsKey("ESASelectionPickerAttributeConverter"))
                {
                    Resources["ESASelectionPickerAttributeConverter"] = new ESASelectionPickerAttributeConverter{ _outer = this };
                }
                return  _details.ObservedSelectedArticle4ESASelectedPos; 
            }
        }
        public ESASelectionPicker(BrarivanArticleDetail4EKS _details, ESASelectionClickListener clickListener)
        {
            // BindingContext is set to the view itself before InitializeComponent, so bindings
            // resolve against the two properties above.
            BindingContext = this;
            this._details = _details;
            this.clickListener = clickListener;
           InitializeComponent();
        }
        public void Dispose()
        {
            if (disposedYet)
            {
                return;
            }
            disposedYet = true;
            try { OnDisposing(); }
            catch (Exception e) { DefaultXamarinActivity.getFoodApp().handleException(e); }
        }
        private void OnDisposing()
        {
            if (Content == null) return;
            Content = null;
        }
        private void OnESARowClicked(object sender, EventArgs args)
        {
            if (disposedYet) return;
            try
            {
                if (sender == null) return;
                if (args == null) return;
                // Each row button is expected to carry its suggestion string as BindingContext and
                // to sit directly in a Grid. The Grid cast throws for any other parent, and
                // handleException receives the exception.
                if (sender is Button && ((Button)sender).BindingContext != null)
                {
                    Grid agrid = (Grid)((Button)sender).Parent;
                    String item = (String)((Button)sender).BindingContext;
                    if (item == null) return;
                    if (_details == null) return;
                    if (clickListener == null) return;
                    int selectedAdrPos = -1;
                    int pos = -1;
                    // The index is found by matching the string, so among duplicates the first
                    // equal entry wins. For example, in the list A, B, B a tap on either B gives
                    // 1.
                    foreach(String apos in _details.ObservedSelectedArticle4ESASuggestions)
                    {
                        pos++;
                        if (apos == null) continue;
                        if (apos.Equals(item)) { selectedAdrPos = pos; break; } 
                    }
                    if (selectedAdrPos < 0) return;
                    // The row is tinted while the press animation runs, and FakeClickEvent resets
                    // it to transparent when the animation ends.
                    agrid.BackgroundColor = SharedResources.color_very_light_gray;
                    FakeClickEvent(agrid, _details, selectedAdrPos, clickListener);
                }
            }
            catch (Exception e) { DefaultXamarinActivity.getFoodApp().handleException(e); }
        }
        private async void FakeClickEvent(Grid atile, BrarivanArticleDetail4EKS adetails, int _itemPos, ESASelectionClickListener _clickListener)
        {
            // Moves the tile down 2 units and back, taking 75 ms for each step; the listener is
            // posted only after both steps finish.
            await atile.TranslateTo(0, 2, 75, Easing.CubicInOut);
            await atile.TranslateTo(0, 0, 75, Easing.CubicInOut);
            atile.BackgroundColor = Color.Transparent;
            DefaultXamarinActivity.getFoodApp().invokeLater(new ClickListenerRunnable 
                            { itemPos = _itemPos, details = adetails, clickListener = _clickListener });
        }
        // the sole purpose of this runnable, is to decouple the UI before posting 
        // to the next viewcontroller in the chain
        private sealed class ClickListenerRunnable : Runnable
        {
            public int itemPos { get; set; }
            public BrarivanArticleDetail4EKS details { get; set; }
            public ESASelectionClickListener clickListener { get; set; }
            /// <summary>
            /// The index is checked again against the current list because the list may have
            /// changed between the tap and this run. Any exception here is swallowed.
            /// </summary>
            public void run()
            {
                try
                {
                    if (details == null) return;
                    if (itemPos < 0) return;
                    if (itemPos >= details.ObservedSelectedArticle4ESASuggestions.Count) return;

                    if (clickListener != null)
                    {
                        clickListener.esaLimitSelected(details, itemPos);
                    }
                }
                catch
                {
                    // NOOP
                }
            }
        }
        private sealed class ESASelectionPickerAttributeConverter : IValueConverter
        {
           public ESASelectionPicker _outer { private get; set; }
           /// <summary>
           /// The binding parameter selects the attribute. For the icon source it returns the
           /// accept icon path or null, and for font attributes it returns Bold or None. Any other
           /// parameter gives null.
           /// </summary>
           public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if(parameter == null) return null;
                switch (parameter.ToString())
                {
                    case "esa_row_selection_icon_source":
                        if (isSelected(value as string)) return "Images/ic_action_accept_light_bg.png";
                        return null;
                    case "esa_row_selection_font_attributes":
                        if (isSelected(value as string)) return FontAttributes.Bold;
                        return FontAttributes.None;
                    default:
                        return null;
                }
            }
            private Boolean isSelected(String item)
            {
                if (item == null) return false;

                // The selected position is read from the outer view at each conversion. For
                // example, with position 1 in the list X, Y, only Y gets the icon and bold text.
                int pos = _outer.ObservedSelectedArticle4ESASelectedPos;
                if (pos < 0) return false;
                if (pos >= _outer.ObservedSelectedArticle4ESASuggestions.Count) return false;

                return item.Equals(_outer.ObservedSelectedArticle4ESASuggestions[pos]);
            }
            /// <summary>
            /// The binding is one-way only, so nothing is converted back.
            /// </summary>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return null;
            }
        }
       /// <summary>
       /// ESASelectionDialog implements this interface; it hides itself and stores the chosen index
       /// in the details.
       /// </summary>
       public interface ESASelectionClickListener
       {
           void esaLimitSelected(BrarivanArticleDetail4EKS adetails, int aItemPos);
       }
    }
}
