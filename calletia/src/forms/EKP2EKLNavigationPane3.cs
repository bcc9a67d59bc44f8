/*
 * Shows an EKL list with two pickers, all driven by one EKP4EKLDetails4EKLTransaction view model
 * that is both the pane's and the list's binding context. A picker's choice is copied into the
 * view model when that picker loses focus. A list selection reaches the view model through a
 * two-way binding and reaches the ContentViewListener through ItemSelected. Dispose tears the pane
 * down once, after which every handler returns at once. Exceptions from the handlers and from
 * teardown go to the app's handleException instead of propagating.
 */
using System;

using Xamarin.Forms;

using calletia.forms;
using calletia.shared;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.android;

namespace calletia.forms
{
    public partial class EKP2EKLNavigationPane3 : ContentView, IContentFragment
    {
        /// <summary>
        /// Callback the owner supplies to learn which EKL row the user picked.
        /// </summary>
        public interface ContentViewListener
        {
             void notifySelectableSelected (EKL item);
        }

        #region FIELDS

        private readonly EKP4EKLDetails4EKLTransaction _ekp4eklViewModel;

        private readonly ContentViewListener listener;

        /// <summary>
        /// Set by Dispose and checked first in each event handler, so events that arrive after
        /// teardown are ignored.
        /// </summary>
        private Boolean disposedYet = false;

        #endregion

        public EKP2EKLNavigationPane3 (EKP4EKLDetails4EKLTransaction _ekp4eklViewModel, ContentViewListener alistener)
        {
            listener = alistener;

            this._ekp4eklViewModel = _ekp4eklViewModel;
            // Assigned before InitializeComponent so the markup's bindings resolve against the
            // view model as they are created.
            BindingContext = _ekp4eklViewModel;

            InitializeComponent ();

            xELLPicker.Unfocused += xELLPicker_Unfocused;
            xLKDPicker.Unfocused += xLKDPicker_Unfocused;

            xEKLList.VerticalOptions = LayoutOptions.FillAndExpand;

            xEKLList.SetBinding (NativeListView2EKL.ItemsProperty, "ObservedEKLSearchModel");
            // Two-way, so a row chosen in the list is also written to ObservedEKLSelected, not
            // only read from it.
            xEKLList.SetBinding (NativeListView2EKL.SelectedProperty, new Binding ("ObservedEKLSelected", BindingMode.TwoWay));
            xEKLList.BindingContext = _ekp4eklViewModel;

            xEKLList.ItemSelected += xEKLList_ItemSelected;
        }

        void xLKDPicker_Unfocused (object sender, FocusEventArgs e)
        {
            if (disposedYet) { return; }
            try
            {
                // Stores the search-model element at the picker's position, e.g. SelectedIndex 2
                // stores ObservedLKDSearchModel[2]; an index outside the list throws, ends up in
                // handleException and leaves the selection unchanged.
                _ekp4eklViewModel.ObservedLKDSelected = _ekp4eklViewModel.ObservedLKDSearchModel [xLKDPicker.SelectedIndex];
            }
            catch (System.Exception _classifiedException)
            {
                DefaultXamarinActivity.getFoodApp ().handleException (_classifiedException);
            }
        }

        void xELLPicker_Unfocused (object sender, FocusEventArgs e)
        {
            if (disposedYet) { return; }
            try
            {
                _ekp4eklViewModel.ObservedELLSelected = _ekp4eklViewModel.ObservedELLSearchModel [xELLPicker.SelectedIndex];
            }
            catch (System.Exception _classifiedException)
            {
                DefaultXamarinActivity.getFoodApp ().handleException (_classifiedException);
            }
        }

        void xEKLList_ItemSelected (object sender, SelectedItemChangedEventArgs e)
        {
            if (disposedYet) { return; }
            try
            {
                if (e == null) { return; }
                if (listener != null) {
                    var _item = (EKL)e.SelectedItem;
                    listener.notifySelectableSelected (_item);
                }
            }
            catch (System.Exception _classifiedException)
            {
                DefaultXamarinActivity.getFoodApp ().handleException (_classifiedException);
            }
        }

        #region DISPOSING

        public void Dispose ()
        {
            // The early return makes a second Dispose call a no-op.
            if (disposedYet) { return; }
            disposedYet = true;
            try
            {
                OnDisposing ();
            }
            catch (System.Exception _classifiedException)
            {
                DefaultXamarinActivity.getFoodApp ().handleException (_classifiedException);
            }
        }

        void OnDisposing ()
        {
            // With no Content there is nothing left to detach, so teardown stops here.
            if (Content == null) { return; }
            xEKLList.ItemSelected -= xEKLList_ItemSelected;
            xELLPicker.Unfocused -= xELLPicker_Unfocused;
            xLKDPicker.Unfocused -= xLKDPicker_Unfocused;

            // Sources are cleared before the pickers are disposed, and Content is nulled last.
            xELLPicker.ItemsSource = null;
            xLKDPicker.ItemsSource = null;

            xELLPicker.Dispose ();
            xLKDPicker.Dispose ();

            Content = null;
        }

        #endregion

    }
}
