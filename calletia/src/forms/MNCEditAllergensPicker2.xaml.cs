/*
 * An allergen editor view for one article. On first access it wraps each non-null allergen of the
 * article's PRD0 in a manual-selection detail and watches those wrappers for property changes. A
 * change log keeps the wrappers that report uncommitted changes. isUnsavedData commits every
 * logged wrapper and reports whether any were logged. The dialog size is derived from the parent
 * page, and Dispose unhooks the handlers exactly once.
 */
using System;
using System.Collections.Generic; 
using calletia.shared;
using com.biz.brarivan.android;
using System.ComponentModel;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using static com.biz.brarivan.cloud.beans.PRD;
using com.biz.brarivan.j2pcl.util;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;

namespace calletia.forms
{
	public partial class MNCEditAllergensPicker2 : ContentView, IContentFragment, IMNCEditAllergensPicker
	{
		private bool disposedYet;
		private readonly BrarivanArticle _details;
		private readonly IMNCManualEditHandler manualEditHandler;
		private readonly IBrarivanDataBeanContext _dataBeanContext;
        /// <summary>
        /// Stays false until the constructor finishes, so property changes raised while the XAML is
        /// initialized are ignored by the handler.
        /// </summary>
        private bool handleToggleEvents;

        private J2CList<BrarivanArticleDetail> _observedList;

		/// <summary>
		/// Each wrapper appears here at most once, because the handler removes the sender before it
		/// may add it back.
		/// </summary>
		private J2CList<BrarivanArticleDetail> _observedChangeLog;

		/// <summary>
		/// Both lists are created on the first get. This getter must therefore run before the
		/// change handler, isUnsavedData or OnDisposing touch them.
		/// </summary>
		public J2CList<BrarivanArticleDetail> ObservedSelectedArticle4MNCEditAllergens {
			get {
				if (_observedList != null) {
					return _observedList;
				}
				this._observedList = new J2CVector<BrarivanArticleDetail> ();
				this._observedChangeLog = new J2CVector<BrarivanArticleDetail> ();

				// merge allergens fields already loaded
				// now comparing to the UI on demand
				foreach (PRDAttribute n in _details.PRD0.Allergens) {
					// Null allergen entries are skipped; every other entry is cast to Allergen.
					if(n != null) {
						_observedList.Add(new PRDDetailsAllergensManualSelection (
							_dataBeanContext,
							(Allergen)n));
					}
				}

				foreach (DifferentBrarivanArticleDetail x in _observedList) {
					x.PropertyChanged += PRDDetailsAllergensManualSelection_PropertyChanged;
				}
				return _observedList;
			}
		}

		public IBrarivanDataBeanContext DataBeanContext {
            get { 
                return _dataBeanContext; 
            }
        }

		/// <summary>
		/// The sender is removed from the log and added back only while hasUncommitedChanges is
		/// true. A wrapper whose pending changes disappear therefore leaves the log.
		/// </summary>
		private void PRDDetailsAllergensManualSelection_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e == null) {
				return;
			}
            if (!handleToggleEvents)
            {
                return;
            }
            if (disposedYet) {
                return;
            }
			DifferentBrarivanArticleDetail source = sender as DifferentBrarivanArticleDetail;
			if (source == null) {
				return; // bad source
			}

			// Remove any existing selection anyway.
			this._observedChangeLog.Remove (source);

			// Proceed to add if there are actually changes intended.
			if (source.hasUncommitedChanges ())
				this._observedChangeLog.Add (source);
		}

		public MNCEditAllergensPicker2 (IBrarivanDataBeanContext _dataBeanContext, BrarivanArticle _details, global::Xamarin.Forms.ContentPage parent, IMNCManualEditHandler manualEditHandler)
		{
			// Set before InitializeComponent so that XAML bindings resolve against this view's own
			// properties.
			BindingContext = this;

			this._dataBeanContext = _dataBeanContext;
			this._details = _details;

			this.manualEditHandler = manualEditHandler;

			InitializeComponent ();

			// The width is three quarters of the parent, clamped between the platform sizes for
			// 280 and 360. If those sizes came back unchanged, an 800-wide parent would give 600,
			// cut to 360, and a 300-wide parent would give 225, raised to 280. The height is three
			// quarters of the parent with no clamp.
			double editorwidth = parent.Width * 3 / 4;
			editorwidth = Math.Min (BrarivanDialogSizes.OnPlatform (360), editorwidth);
			editorwidth = Math.Max (BrarivanDialogSizes.OnPlatform (280), editorwidth);
			this.xMNCEditAllergensPickerGrid.ColumnDefinitions [0].Width = new GridLength (editorwidth, GridUnitType.Absolute);
			this.xMNCEditAllergensPickerGrid.RowDefinitions [0].Height = new GridLength (parent.Height * 3 / 4, GridUnitType.Absolute);

            handleToggleEvents = true;
		}

		/// <summary>
		/// Idempotent: a second call returns at once, and failures during disposal go to the app's
		/// exception handler.
		/// </summary>
		public void Dispose ()
		{
			if (this.disposedYet) {
				return;
			}
			this.disposedYet = true;

			try {
				OnDisposing ();
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException (ex);
			}
		}

		private void OnDisposing ()
		{
			// Content is null after a completed OnDisposing, so a repeat call does nothing.
			if (base.Content == null) {
				return;
			}

			// unregister events
			foreach (DifferentBrarivanArticleDetail x in this._observedList) {
				x.PropertyChanged -= PRDDetailsAllergensManualSelection_PropertyChanged;
			}

			// release reference to parent Grid
			base.Content = null;
		}

		public void UnFocusFields ()
		{
			if (this.disposedYet) {
				return;
			}

			try {
				
			} catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException (ex);
			}
		}

		/// <summary>
		/// The log is not cleared after committing, so repeated calls keep returning true while
		/// wrappers remain logged.
		/// </summary>
		public bool isUnsavedData ()
		{
			if (this.disposedYet) {
				return false; // disposed no data msg required
			}

            // ensure latest changes are flushed
            foreach (DifferentBrarivanArticleDetail x in this._observedChangeLog)
            {
                x.commitChanges();
            }

			return this._observedChangeLog.Count > 0;
		}
	}
}
