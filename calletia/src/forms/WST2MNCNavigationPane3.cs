/*
 * Navigation view over a WST4MNCDetails4FITransaction view model. Two pickers write the model's
 * ELL and LRZ selections when they lose focus. A WGR list is bound two-way to ObservedWGRSelected
 * and forwards each selected item to a ContentViewListener. The constructor wires these bindings
 * and handlers after InitializeComponent has built the named controls. Dispose runs teardown once,
 * and every handler returns early after disposal, so late events do nothing.
 */
using System;
using System.Linq;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using Xamarin.Forms;
using calletia.shared;

namespace calletia.forms
{
    public partial class WST2MNCNavigationPane3 : ContentView, IContentFragment, IDisposable
    {
        /// <summary>
        /// The result pane implements this interface to receive WGR picks from the list.
        /// </summary>
        public interface ContentViewListener
        {
            void notifySelectableSelected(WGR item);
        }

        readonly WST4MNCDetails4FITransaction _wst4wgrViewModel;
        readonly ContentViewListener listener;

        /// <summary>
        /// Dispose sets this flag, which guards all three handlers and any repeated Dispose call.
        /// </summary>
        bool disposedYet;

        public WST2MNCNavigationPane3(WST4MNCDetails4FITransaction _wst4wgrViewModel, ContentViewListener alistener)
        {
            listener = alistener;
            this._wst4wgrViewModel = _wst4wgrViewModel;
            // This is set before InitializeComponent, so bindings declared in the markup resolve
            // against this view model.
            BindingContext = _wst4wgrViewModel;

            // This must run before the lines below, because they use the named controls it
            // creates.
            InitializeComponent();

            xELLPicker.Unfocused += xELLPicker_Unfocused;
            xLRZPicker.Unfocused += xLRZPicker_Unfocused;
            xWGRList.VerticalOptions = LayoutOptions.FillAndExpand;
            xWGRList.SetBinding(NativeListView2WGR.ItemsProperty, "ObservedWGRSearchModel");
            // The binding is two-way, so a list pick writes ObservedWGRSelected, and a model
            // change moves the list's selection.
            xWGRList.SetBinding(NativeListView2WGR.SelectedProperty, new Binding("ObservedWGRSelected", BindingMode.TwoWay));
            xWGRList.BindingContext = _wst4wgrViewModel;
            xWGRList.ItemSelected += xWGRList_ItemSelected;
        }

        void xELLPicker_Unfocused(object sender, FocusEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
                // The index is -1 when nothing is picked; for example, with a Count of 3, indexes
                // -1 and 3 are both ignored.
                if (xELLPicker.SelectedIndex < 0 || xELLPicker.SelectedIndex >= _wst4wgrViewModel.ObservedELLSearchModel.Count)
                {
                    return;
                }
                // The selection is stored only when focus leaves the picker, not on each scroll.
                _wst4wgrViewModel.ObservedELLSelected = _wst4wgrViewModel.ObservedELLSearchModel[xELLPicker.SelectedIndex];
            }
            catch(Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
        void xLRZPicker_Unfocused(object sender, FocusEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
               // This is the same range guard as the ELL picker, checked against the LRZ list.
               if (xLRZPicker.SelectedIndex < 0 || xLRZPicker.SelectedIndex >= _wst4wgrViewModel.ObservedLRZSearchModel.Count)
               {
                   return;
               }
                _wst4wgrViewModel.ObservedLRZSelected = _wst4wgrViewModel.ObservedLRZSearchModel[xLRZPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        void xWGRList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
              if (e == null)
              {
                return;
              }
              if (listener != null)
              {
                // The cast assumes a WGR item, and a failed cast is passed to handleException.
                listener.notifySelectableSelected((WGR)e.SelectedItem);
              }
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        #region IDisposable implementation
        public void Dispose()
        {
            if (disposedYet)
            {
                return;
            }
            // The flag is set before teardown, so a second call returns even if OnDisposing
            // throws.
            disposedYet = true;
            try
            {
                OnDisposing();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        void OnDisposing()
        {
            // With no Content, the controls are not touched.
            if (Content == null)
            {
                return;
            }
            
            xWGRList.ItemSelected -= xWGRList_ItemSelected;
            xLRZPicker.Unfocused -= xLRZPicker_Unfocused;
            xELLPicker.Unfocused -= xELLPicker_Unfocused;
            
            // The item sources are cleared before each picker is disposed.
            xELLPicker.ItemsSource = null;
            xLRZPicker.ItemsSource = null;
            
            xELLPicker.Dispose();
            xLRZPicker.Dispose();
            
            // Setting Content to null detaches the whole control tree from this view.
            Content = null;

        }
        #endregion
    }
}
