/*
 * A navigation pane bound to a PRD4LRZ details transaction that offers an LRZ picker. When the
 * picker loses focus, the pane copies the entry at the picked index from ObservedLRZSearchModel
 * into ObservedLRZSelected. Dispose runs once: it unhooks the focus handler, detaches the picker's
 * items, disposes the picker and clears the content.
 */
using System;
using com.biz.brarivan.android;
using calletia.shared;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.app.common;
using android.app;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.j2pcl.io;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calletia.forms
{
    public partial class PRD4LRZNavigationPane3 : ContentView, IContentFragment
    {
        private readonly PRD4LRZDetails4LRZTransaction _prd4lrzViewModel;

        private readonly ContentViewListener listener;

        private bool disposedYet;

        /// <summary>
        /// Implemented by the PRD-for-LRZ result pane, which passes itself in as the listener.
        /// </summary>
        public interface ContentViewListener
        {
            void notifySelectableSelected(LRZ item);
        }

        public PRD4LRZNavigationPane3(
            PRD4LRZDetails4LRZTransaction _prd4lrzViewModel,
            ContentViewListener alistener)
        {
            this.listener = alistener;

            this._prd4lrzViewModel = _prd4lrzViewModel;
            // Set before InitializeComponent so that XAML bindings resolve against the
            // transaction.
            BindingContext = _prd4lrzViewModel;

            InitializeComponent();

            // A selection is only copied to the transaction when focus leaves the picker, not on
            // every index change.
            xLRZPicker.Unfocused += xLRZPicker_Unfocused;
        }

        void xLRZPicker_Unfocused(object sender, FocusEventArgs e)
        {
            if (this.disposedYet)
            {
                return;
            }

            try
            {
                // A SelectedIndex of -1 (nothing picked) or one beyond the model's count returns
                // without changing the selection.
                if (xLRZPicker.SelectedIndex < 0 ||
                    xLRZPicker.SelectedIndex >= this._prd4lrzViewModel.ObservedLRZSearchModel.Count)
                {
                    return;
                }
                this._prd4lrzViewModel.ObservedLRZSelected = this._prd4lrzViewModel.ObservedLRZSearchModel[xLRZPicker.SelectedIndex];
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        public void Dispose()
        {
            if (this.disposedYet)
            {
                return;
            }
            // Set before OnDisposing runs, so a failure inside it still leaves the pane marked as
            // disposed.
            this.disposedYet = true;

            try
            {
                OnDisposing();
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void OnDisposing()
        {
            // Content is null after a completed OnDisposing, so a repeat call does nothing.
            if (base.Content == null)
            {
                return;
            }

            xLRZPicker.Unfocused -= xLRZPicker_Unfocused;

            this.xLRZPicker.ItemsSource = null;
            this.xLRZPicker.Dispose();
            // dispose page and fields
            base.Content = null;
        }

    }
}
