/*
 * Shows a navigation pane over an LGP4LGBDetails4LGBTransaction, with four pickers and a native
 * LGB list bound to it. Each picker writes its choice back into the transaction when it loses
 * focus, and a list selection is forwarded to the ContentViewListener. The transaction is the
 * BindingContext of both the pane and the list, so bindings in the layout and the list bindings
 * set in code read the same observed properties. Dispose detaches the event handlers, and after it
 * every handler returns at once.
 */
using System;
using Xamarin.Forms;
using calletia.shared;

namespace calletia.forms {
    public partial class LGP2LGBNavigationPane3 : Xamarin.Forms.ContentView, IContentFragment, System.IDisposable {
        /// <summary>
        /// Callback for list selections; the listener may be null, in which case selections are
        /// dropped.
        /// </summary>
        public interface ContentViewListener
        {
            void notifySelectableSelected(com.biz.brarivan.cloud.beans.LGB item);
        }
        private readonly com.biz.brarivan.cloud.transactions.LGP4LGBDetails4LGBTransaction _lgp4lgbViewModel;
        private readonly LGP2LGBNavigationPane3.ContentViewListener listener;

        public LGP2LGBNavigationPane3(com.biz.brarivan.cloud.transactions.LGP4LGBDetails4LGBTransaction _lgp4lgbViewModel, LGP2LGBNavigationPane3.ContentViewListener alistener)
        {
            listener = alistener;
            this._lgp4lgbViewModel = _lgp4lgbViewModel;
            // Set before InitializeComponent so that bindings declared in the layout resolve
            // against the transaction as soon as the elements are created.
            BindingContext = _lgp4lgbViewModel;
            InitializeComponent();
            // These handlers are added after InitializeComponent because the picker fields exist
            // only once it has run; OnDisposing removes each of them again.
            xELLPicker.Unfocused += xELLPicker_Unfocused;
            xLKDPicker.Unfocused += xLKDPicker_Unfocused;
            xLGOPicker.Unfocused += xLGOPicker_Unfocused;
            xLGSPicker.Unfocused += xLGSPicker_Unfocused;
            xLGBList.VerticalOptions = Xamarin.Forms.LayoutOptions.FillAndExpand;
            xLGBList.SetBinding(NativeListView2LGB.ItemsProperty, "ObservedLGBSearchModel");
            // Selected is two-way, so a tap in the list also writes ObservedLGBSelected back into
            // the transaction.
            xLGBList.SetBinding(NativeListView2LGB.SelectedProperty, new Xamarin.Forms.Binding("ObservedLGBSelected", Xamarin.Forms.BindingMode.TwoWay));
            xLGBList.BindingContext = _lgp4lgbViewModel;
            xLGBList.ItemSelected += xLGBList_ItemSelected;
        }
        /// <summary>
        /// Set once by Dispose; every event handler checks it first, so events that arrive after
        /// teardown touch neither the transaction nor the listener.
        /// </summary>
        private bool disposedYet;
        /// <summary>
        /// Copies the item at the picker's SelectedIndex from the LKD search list into
        /// ObservedLKDSelected; the other three picker handlers do the same for their own lists. An
        /// exception from the lookup, for example an index the list rejects, goes to
        /// handleException instead of out of the event.
        /// </summary>
        private void xLKDPicker_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
                _lgp4lgbViewModel.ObservedLKDSelected = _lgp4lgbViewModel.ObservedLKDSearchModel[this.xLKDPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void xELLPicker_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
                _lgp4lgbViewModel.ObservedELLSelected = _lgp4lgbViewModel.ObservedELLSearchModel[this.xELLPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        private void xLGOPicker_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
                _lgp4lgbViewModel.ObservedLGOSelected = _lgp4lgbViewModel.ObservedLGOSearchModel[this.xLGOPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void xLGSPicker_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
                _lgp4lgbViewModel.ObservedLGSSelected = _lgp4lgbViewModel.ObservedLGSSearchModel[this.xLGSPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        /// <summary>
        /// SelectedItem is cast to LGB before notifying; an item of another type raises
        /// InvalidCastException, which handleException receives.
        /// </summary>
        private void xLGBList_ItemSelected(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
                if (null != e)
                {
                    if (listener != null)
                    {
                        listener.notifySelectableSelected((com.biz.brarivan.cloud.beans.LGB)e.SelectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// The flag is set before OnDisposing runs, so a second call returns at once even if the
        /// first teardown threw.
        /// </summary>
        public void Dispose()
        {
            if (disposedYet)
            {
                return;
            }
            disposedYet = true;
            try
            {
                OnDisposing();
            }
            catch (Exception ex)
            {
                com.biz.brarivan.android.DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// Returns early once Content is null. Otherwise it detaches all five handlers first, so
        /// none runs while the four pickers have their sources cleared and are disposed, and it
        /// sets Content to null last.
        /// </summary>
        private void OnDisposing()
        {
            if (Content == null) return;

            xLGBList.ItemSelected -= xLGBList_ItemSelected;
            xELLPicker.Unfocused -= xELLPicker_Unfocused;
            xLKDPicker.Unfocused -= xLKDPicker_Unfocused;
            xLGOPicker.Unfocused -= xLGOPicker_Unfocused;
            xLGSPicker.Unfocused -= xLGSPicker_Unfocused;

            xELLPicker.ItemsSource = null;
            xLKDPicker.ItemsSource = null;
            xLGOPicker.ItemsSource = null;
            xLGSPicker.ItemsSource = null;

            xELLPicker.Dispose();
            xLKDPicker.Dispose();
            xLGOPicker.Dispose();
            xLGSPicker.Dispose();

            Content = null;
        }
    }
}
