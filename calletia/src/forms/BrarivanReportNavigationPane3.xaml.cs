/*
 * Binds a report-filter view to a report transaction and copies the choice from each of eight
 * pickers into that transaction when the picker loses focus. The constructor sets the transaction
 * as binding context before building the XAML, then subscribes one Unfocused handler per picker.
 * Each handler uses the picker's SelectedIndex to pick an entry from the matching search model
 * list and stores it as the transaction's selection. Dispose sets a flag that turns later handler
 * calls into no-ops, then OnDisposing unsubscribes the handlers, clears and disposes the pickers,
 * and drops the content. Exceptions go to the app's handleException instead of propagating.
 */
using System;
using System.Linq; 

using com.biz.brarivan.android;
using com.biz.brarivan.cloud.transactions;
using Xamarin.Forms;
using calletia.shared;

namespace calletia.forms {
    public partial class BrarivanReportNavigationPane3 : ContentView, IContentFragment
    {
        /// <summary>
        /// The XAML bindings read this object through BindingContext, and the handlers write
        /// selections back into it.
        /// </summary>
        private readonly WSTDetails4BrarivanReportTransaction _transaction;

        public BrarivanReportNavigationPane3 (WSTDetails4BrarivanReportTransaction atransaction, ContentViewListener alistener) {
            listener = alistener;
            _transaction = atransaction;
            // The binding context is assigned before InitializeComponent, so XAML bindings see the
            // transaction as soon as they are created.
            this.BindingContext = atransaction;
            InitializeComponent();
            // Each subscription here has a matching unsubscription in OnDisposing, so adding or
            // removing a picker means changing both places.
            this.xReportRANGEPicker.Unfocused += xReportRANGEPicker_Unfocused;
            this.xReportPERIODPicker.Unfocused += xReportPERIODPicker_Unfocused;
            this.xEKGPicker.Unfocused += xEKGPicker_Unfocused;
            this.xEKFPicker.Unfocused += xEKFPicker_Unfocused;
            this.xELLPicker.Unfocused += xELLPicker_Unfocused;
            this.xLKDPicker.Unfocused += xLKDPicker_Unfocused;
            this.xWGRPicker.Unfocused += xWGRPicker_Unfocused;
            this.xWUGPicker.Unfocused += xWUGPicker_Unfocused;
        }

        void xReportRANGEPicker_Unfocused(object sender, FocusEventArgs e) {
            // Once Dispose has run, every handler returns here without touching the transaction.
            if (disposedYet) return;
            try {
                int selIdx = this.xReportRANGEPicker.SelectedIndex;
                // SelectedIndex is -1 when nothing is chosen, and returning leaves the earlier
                // selection in the transaction unchanged.
                if (selIdx < 0) return;
                // The picker's index is used directly as a position in the search model, e.g.
                // index 2 takes the third entry; an out-of-range index throws and ends up in the
                // catch below.
                _transaction.ObservedReportRANGESelected = _transaction.ObservedReportRangeSearchModel[selIdx];
            } catch (Exception argEx) { DefaultXamarinActivity.getFoodApp().handleException(argEx); }
        }

        /// <summary>
        /// Same pattern as the range picker: an index of -1 is ignored, otherwise the period search
        /// model entry at that index becomes the selection.
        /// </summary>
        void xReportPERIODPicker_Unfocused(object sender, FocusEventArgs e)
        {   if (disposedYet) return;
            try
            {
                int selIdx = this.xReportPERIODPicker.SelectedIndex;
                if (selIdx < 0) return;
                _transaction.ObservedReportPERIODSelected = _transaction.ObservedReportPeriodSearchModel[selIdx];
            }
            catch (Exception argEx) { DefaultXamarinActivity.getFoodApp().handleException(argEx); }
        }

        /// <summary>
        /// The remaining handlers repeat that pattern, each pairing one picker with its own search
        /// model and selected property.
        /// </summary>
        void xWGRPicker_Unfocused(object sender, FocusEventArgs e)
        {   if (disposedYet) return;
            try
            {
                int selIdx = this.xWGRPicker.SelectedIndex;
                if (selIdx < 0) return;
                _transaction.ObservedWGRSelected = _transaction.ObservedWGRSearchModel[selIdx];
            }
            catch (Exception argEx) { DefaultXamarinActivity.getFoodApp().handleException(argEx); }
        }

        void xWUGPicker_Unfocused(object sender, FocusEventArgs e)
        {   if (disposedYet) return;
            try
            {
                int selIdx = this.xWUGPicker.SelectedIndex;
                if (selIdx < 0) return;
                _transaction.ObservedWUGSelected = _transaction.ObservedWUGSearchModel[selIdx];
            }
            catch (Exception argEx) { DefaultXamarinActivity.getFoodApp().handleException(argEx); }
        }

        void xEKGPicker_Unfocused(object sender, FocusEventArgs e)
        {   if (disposedYet) return;
            try
            {
                int selIdx = this.xEKGPicker.SelectedIndex;
                if (selIdx < 0) return;
                _transaction.ObservedEKGSelected = _transaction.ObservedEKGSearchModel[selIdx];
            }
            catch (Exception argEx) { DefaultXamarinActivity.getFoodApp().handleException(argEx); }
        }

        void xEKFPicker_Unfocused(object sender, FocusEventArgs e)
        {   if (disposedYet) return;
            try
            {
                int selIdx = this.xEKFPicker.SelectedIndex;
                if (selIdx < 0) return;
                _transaction.ObservedEKFSelected = _transaction.ObservedEKFSearchModel[selIdx];
            }
            catch (Exception argEx) { DefaultXamarinActivity.getFoodApp().handleException(argEx); }
        }

        void xLKDPicker_Unfocused(object sender, FocusEventArgs e)
        {   if (disposedYet) return;
            try {
                int selIdx = this.xLKDPicker.SelectedIndex;
                if (selIdx < 0) return;
                _transaction.ObservedLKDSelected = _transaction.ObservedLKDSearchModel [ selIdx ];
            } catch (Exception argEx) {
                DefaultXamarinActivity.getFoodApp ().handleException (argEx);
            }
        }

        void xELLPicker_Unfocused(object sender, FocusEventArgs e)
        {   if (disposedYet) return;
            try
            {
                int selIdx = this.xELLPicker.SelectedIndex;
                if (selIdx < 0) return;
                _transaction.ObservedELLSelected = _transaction.ObservedELLSearchModel[selIdx];
            }
            catch (Exception argEx) { DefaultXamarinActivity.getFoodApp().handleException(argEx); }
        }

        public void Dispose() // from IContentFragment
        {
            // The flag is set before teardown, so a second call returns at once, and a teardown
            // that throws is not retried.
            if (disposedYet) return;
            disposedYet = true;
            try {
                OnDisposing( );
            } catch (Exception ex) {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        readonly ContentViewListener listener;

        public interface ContentViewListener
        {
        }
        bool disposedYet = false;
	
        private void OnDisposing( ) {
            // Teardown ends by setting Content to null, so a null Content means the pickers have
            // already been released.
            if (this.Content == null) return;
            // Handlers are detached first, so no focus event can reach the transaction while the
            // pickers are being torn down.
            this.xReportRANGEPicker.Unfocused 
                -= this.xReportRANGEPicker_Unfocused;
            this.xReportPERIODPicker.Unfocused 
                -= this.xReportPERIODPicker_Unfocused;
            this.xEKGPicker.Unfocused 
                -= this.xEKGPicker_Unfocused;
            this.xEKFPicker.Unfocused 
                -= this.xEKFPicker_Unfocused;
            this.xELLPicker.Unfocused
                -= this.xELLPicker_Unfocused;
            this.xLKDPicker.Unfocused 
                -= this.xLKDPicker_Unfocused;
            this.xWGRPicker.Unfocused 
                -= this.xWGRPicker_Unfocused;
            this.xWUGPicker.Unfocused 
                -= this.xWUGPicker_Unfocused;

            // Clearing ItemsSource releases the lists the pickers display before the pickers
            // themselves are disposed.
            this.xReportRANGEPicker.ItemsSource = null;
            this.xReportPERIODPicker.ItemsSource = null;
            this.xEKGPicker.ItemsSource = null;
            this.xEKFPicker.ItemsSource = null;
            this.xELLPicker.ItemsSource = null;
            this.xLKDPicker.ItemsSource = null;
            this.xWGRPicker.ItemsSource = null;
            this.xWUGPicker.ItemsSource = null;

            this.xReportRANGEPicker.Dispose();
            this.xReportPERIODPicker.Dispose();
            this.xEKGPicker.Dispose();
            this.xEKFPicker.Dispose();
            this.xELLPicker.Dispose();
            this.xLKDPicker.Dispose();
            this.xWGRPicker.Dispose();
            this.xWUGPicker.Dispose();

            // Dropping the content detaches the picker tree from this view and is what the null
            // check at the top tests.
            this.Content = null;

        }    
    }

}
