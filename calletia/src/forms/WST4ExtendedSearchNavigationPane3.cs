/*
 * Navigation pane for an extended search over a WSTDetails4ExtendedSearchTransaction. Two pickers
 * write their chosen entry to the view model when they lose focus. A WGR list, bound two-way to
 * the model's selection, passes each picked item to a listener. Dispose sets a flag that every
 * handler checks, then removes the handlers and empties and disposes the pickers.
 */
using calletia.shared;
namespace calletia.forms
{
    using System;
    using com.biz.brarivan.android;
    using com.biz.brarivan.cloud.beans;
    using com.biz.brarivan.cloud.transactions;
    using Xamarin.Forms;

    public partial class WST4ExtendedSearchNavigationPane3 : ContentView, IContentFragment, IDisposable
    {
        /// <summary>
        /// Implemented by the owner of the pane to hear about WGR selections made in the list.
        /// </summary>
        public interface ContentViewListener
        {
            void notifySelectableSelected(WGR item);
        }

        private readonly WSTDetails4ExtendedSearchTransaction _wst4wgrViewModel;
        private readonly ContentViewListener listener;
        /// <summary>
        /// Set once by Dispose; every event handler returns early after that.
        /// </summary>
        private bool disposedYet;

        public WST4ExtendedSearchNavigationPane3(WSTDetails4ExtendedSearchTransaction _wst4wgrViewModel, ContentViewListener alistener)
        {
            this.listener = alistener;
            this._wst4wgrViewModel = _wst4wgrViewModel;
            // The binding context is set before InitializeComponent, so the bindings created there
            // resolve against the transaction from the start.
            this.BindingContext = _wst4wgrViewModel;

            InitializeComponent();

            // A picker's choice goes to the model only when the picker loses focus, not on every
            // change of index.
            this.xELLPicker.Unfocused += this.xELLPicker_Unfocused;
            this.xLRZPicker.Unfocused += this.xLRZPicker_Unfocused;

            this.xWGRList.VerticalOptions = LayoutOptions.FillAndExpand;
            this.xWGRList.SetBinding(NativeListView2WGR.ItemsProperty, "ObservedWGRSearchModel");
            // Two-way, so picking a row writes ObservedWGRSelected and the model can also move the
            // list's selection.
            this.xWGRList.SetBinding(NativeListView2WGR.SelectedProperty, new Binding("ObservedWGRSelected", BindingMode.TwoWay));
            this.xWGRList.BindingContext = _wst4wgrViewModel;
            this.xWGRList.ItemSelected += this.xWGRList_ItemSelected;
        }

        private void xELLPicker_Unfocused(object sender, FocusEventArgs e)
        {
            if (this.disposedYet)
            {
                return;
            }

            try
            {
                // SelectedIndex is -1 when nothing is chosen. An index past the model's list, such
                // as 3 when the list has 3 entries, is also ignored.
                if (this.xELLPicker.SelectedIndex < 0 || this.xELLPicker.SelectedIndex >= this._wst4wgrViewModel.ObservedELLSearchModel.Count)
                {
                    return;
                }

                ((WST4WGRDetailsTransaction<WGR, LST, WST>)this._wst4wgrViewModel).ObservedELLSelected = this._wst4wgrViewModel.ObservedELLSearchModel[this.xELLPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void xLRZPicker_Unfocused(object sender, FocusEventArgs e)
        {
            if (this.disposedYet)
            {
                return;
            }

            try
            {
                if (this.xLRZPicker.SelectedIndex < 0 || this.xLRZPicker.SelectedIndex >= this._wst4wgrViewModel.ObservedLRZSearchModel.Count)
                {
                    return;
                }

                this._wst4wgrViewModel.ObservedLRZSelected = this._wst4wgrViewModel.ObservedLRZSearchModel[this.xLRZPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void xWGRList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (this.disposedYet)
            {
                return;
            }

            try
            {
                // A cleared list selection reaches the listener as a null item, because the cast
                // lets null through.
                if (e == null)
                {
                    return;
                }

                if (this.listener != null)
                {
                    this.listener.notifySelectableSelected((WGR)e.SelectedItem);
                }
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        /// <summary>
        /// Dispose can be called more than once. The flag is set before teardown, so handlers that
        /// fire during teardown return early, and teardown is not retried if it throws.
        /// </summary>
        public void Dispose()
        {
            if (this.disposedYet)
            {
                return;
            }

            try
            {
                this.disposedYet = true;
                this.OnDisposing();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void OnDisposing()
        {
            // Content is set to null at the end of teardown, so a null Content skips the
            // detaching.
            if (this.Content == null)
            {
                return;
            }

            this.xWGRList.ItemSelected -= this.xWGRList_ItemSelected;

            this.xLRZPicker.Unfocused -= this.xLRZPicker_Unfocused;
            this.xELLPicker.Unfocused -= this.xELLPicker_Unfocused;
            // The pickers' item lists are emptied before the pickers themselves are disposed.
            this.xELLPicker.ItemsSource = null;
            this.xLRZPicker.ItemsSource = null;
            this.xELLPicker.Dispose();
            this.xLRZPicker.Dispose();

            this.Content = null;
        }
    }
}
