/*
 * Lets the user edit one article's allergens, binding to itself so the XAML reads the allergen
 * list through ObservedSelectedArticle4MNCEditAllergens. Every toggle handled after construction
 * marks the pane as manually changed. The owning dialog then asks isUnsavedData when it closes.
 * Dispose runs once and drops the view content.
 */
using System;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.toolkit.pcl2.control;
using calletia.shared;

namespace calletia.forms {
	public partial class MNCEditAllergensPicker  : ContentView , IContentFragment, IDisposable, IMNCEditAllergensPicker {
        private bool disposedYet;

		readonly  BrarivanArticle _details;
		readonly IMNCManualEditHandler manualEditHandler;

		/// <summary>
		/// Becomes true only at the end of the constructor, so toggles raised while the XAML is
		/// loading are not counted as changes.
		/// </summary>
		bool handleToggleEvents;

		/// <summary>
		/// Set by the first handled toggle and never reset, even if the switch is toggled back.
		/// </summary>
		bool manualChanged;

        public J2CList<PRD.PRDAttribute> ObservedSelectedArticle4MNCEditAllergens
        {
            get
            {
                return this._details.PRD0.Allergens;
            }
        }

		public MNCEditAllergensPicker (BrarivanArticle _details, ContentPage parent, IMNCManualEditHandler manualEditHandler){
		    // Set before InitializeComponent so the XAML bindings resolve against this instance.
		    base.BindingContext = this;
            this._details = _details;
		    this.manualEditHandler = manualEditHandler;

			// The first grid row is sized after this call, to three quarters of the parent page
			// height; for example, an 800-unit page gives a 600-unit row.
			InitializeComponent ();

		    ((RowDefinition)this.xMNCEditAllergensPickerGrid.RowDefinitions[0]).Height = new GridLength(parent.Height * 3d / 4d);

            this.handleToggleEvents = true;
		}

	    public void Dispose() {
	        if (this.disposedYet) {
	            return;
	        }
	        this.disposedYet = true;
	        try {
	            this.OnDisposing();
	        }
	        catch (Exception e) {
	            ((DefaultFoodApp)DefaultXamarinActivity.getFoodApp()).handleException(e);
	        }
	    }
	    private void OnDisposing() {
	        if (this.Content == null) {
	            return;
	        }
	        this.Content = null;
	    }


        private void mncEditAllergensPicker_Toggled(object sender, ToggledEventArgs e) {
            if (e == null) {
		        return;
		    }
            if (!this.handleToggleEvents) {
                return;
            }
            if (this.disposedYet) {
                return;
            }

            this.manualChanged = true;
        }

        public void UnFocusFields() {
		    if (this.disposedYet) { return; }
			try{
			}
			catch (Exception e) {
				((DefaultFoodApp)DefaultXamarinActivity.getFoodApp()).handleException(e);
			}
		}

		/// <summary>
		/// Returns false after disposal even if toggles were recorded.
		/// </summary>
		public bool isUnsavedData(){
		    if (this.disposedYet) { return false; }
		    return this.manualChanged;
		}
	}
}
