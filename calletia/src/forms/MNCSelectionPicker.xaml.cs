/*
 * Lists MNC suggestions and reports a tapped row to a listener. The list comes from the app-wide
 * MNCSearchModel, not from the article passed in, and the selected position is always 0. A click
 * on a row button highlights the button's parent grid, nudges it down 2 units and back, and
 * restores a transparent background. It then posts a runnable through invokeLater that calls the
 * listener's mncSelected with the article and the MNC bound to the button.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using calletia.shared;
using com.biz.brarivan.cloud.lists;

namespace calletia.forms {
    public partial class MNCSelectionPicker : ContentView, IContentFragment, IDisposable {

        private bool disposedYet = false;

        private readonly BrarivanArticle _details;
        private readonly MNCSelectionClickListener clickListener;

        public MNCSelectionPicker(BrarivanArticle _details, MNCSelectionClickListener clickListener) {
            // The view binds to itself, set before InitializeComponent, so its bindings resolve
            // against this object's properties, such as the two below.
            this.BindingContext = this;
            this._details = _details;
            this.clickListener = clickListener;
            InitializeComponent();
        }

        /// <summary>
        /// Reads the shared search model's list on every get. The stored article is not consulted,
        /// so the rows depend on app-wide state.
        /// </summary>
        public J2CList<MNC> ObservedSelectedArticle4MNCSuggestions {
            get {
                return DefaultXamarinActivity.getFoodApp().PresentationModel.MNCSearchModel.List;
            }
        }

        /// <summary>
        /// Always reports position 0.
        /// </summary>
        public int ObservedSelectedArticle4MNCSelectedPos {
            get {
                return 0;
            }
        }

        /// <summary>
        /// Runs once. The flag is set before teardown, and exceptions go to the app's handler.
        /// </summary>
        public void Dispose() {
            if (this.disposedYet) {
                return;
            }
            this.disposedYet = true;
            try {
                this.OnDisposing();
            } catch (Exception e) {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        private void OnDisposing() {
            if (this.Content == null) {
                return;
            }
            this.Content = null;
        }


        /// <summary>
        /// Acts only on a Button whose BindingContext is set. That context is cast to MNC and the
        /// button's Parent is cast to Grid, and any failed cast lands in the catch and is reported.
        /// A null article or listener stops the click quietly.
        /// </summary>
        private void OnMNCRowClicked(Object sender, EventArgs args) {
            if (this.disposedYet) {
                return;
            }
            try {
                if (sender == null) {
                    return;
                }
                if (args == null) {
                    return;
                }
                if (sender is Button && ((Button)sender).BindingContext != null) {
                    Grid atile = (Grid)((Button)sender).Parent;
                    MNC _item = (MNC)((Button)sender).BindingContext;
                    if (_item == null) {
                        return;
                    }
                    if (this._details == null) {
                        return;
                    }
                    if (this.clickListener == null) {
                        return;
                    }
                    // The highlight stays on for the press animation and is reset at the end of
                    // FakeClickEvent.
                    atile.BackgroundColor = SharedResources.color_very_light_gray;
                    FakeClickEvent(atile, _details, _item, clickListener);
                }
            } catch (Exception exc) {
                DefaultXamarinActivity.getFoodApp().handleException(exc);
            }
        }

        /// <summary>
        /// Moves the tile 2 units down over 75 ms and back over 75 ms, then clears the highlight.
        /// Because this method is async void, OnMNCRowClicked returns before the listener is
        /// called, and the listener receives the values captured in these parameters.
        /// </summary>
        private async void FakeClickEvent(Grid atile, BrarivanArticle adetails, MNC _item, MNCSelectionClickListener _clickListener) {
            await atile.TranslateTo(0.0, 2.0, 75, Easing.CubicInOut);
            await atile.TranslateTo(0.0, 0.0, 75, Easing.CubicInOut);
            atile.BackgroundColor = Color.Transparent;

            // Do NOT make animations in background threads! This fails!
            DefaultXamarinActivity.getFoodApp().invokeLater(new ClickListenerRunnable() { item = _item, details = adetails, clickListener = _clickListener });

        }

        /// <summary>
        /// Carries the selection to invokeLater. It skips the call when the article or item is
        /// null, and any exception from the listener is swallowed without being reported.
        /// </summary>
        private sealed class ClickListenerRunnable : Runnable {
       
            public MNC item { get; set; }
            public BrarivanArticle details { get; set; }
            public MNCSelectionClickListener clickListener { get; set; }

            public void run() {
                try {
                    if (this.details == null) {
                        return;
                    }
                    if (this.item == null) {
                        return;
                    }
                    if (this.clickListener != null) {
                        this.clickListener.mncSelected(this.details, this.item);
                    }
                } catch(Exception) {
                }
            }

        }

        /// <summary>
        /// Implemented by MNCSelectionDialog, which turns the choice into a menu action.
        /// </summary>
        public interface MNCSelectionClickListener {
            void mncSelected(BrarivanArticle adetails, MNC amcn);
        }

    }

}
