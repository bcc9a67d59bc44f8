/*
 * Shows an overlay that holds one ESASelectionPicker for a given article detail, and fades it in
 * and out over 125 ms. ShowDialog replaces any earlier picker in the picker grid, makes the view
 * visible at opacity zero and then fades it in. HideDialog fades the view out, and the final hide
 * is posted through invokeLater so it runs after the animation. The picker calls back into
 * esaLimitSelected, which hides the dialog and writes the chosen index into the details object;
 * tapping the glass pane also hides it.
 */
using System;
using System.Linq;

using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.app.common;

using calletia.shared;

using Xamarin.Forms;

namespace calletia.forms
{
    public partial class ESASelectionDialog : ContentView, ESASelectionPicker.ESASelectionClickListener, IDisposable
    {
        /// <summary>
        /// Set once by Dispose and checked by each public entry point and by the posted opacity
        /// runnable, so that Content is not touched after it has been cleared.
        /// </summary>
        private bool disposedYet = false;
        /// <summary>
        /// Cleared at the start of HideDialog, even when the dialog is already hidden or disposed.
        /// </summary>
        private BrarivanArticleDetail4EKS _currentEKSDetails = null;
        public ESASelectionDialog()
        {
            InitializeComponent();
            // Starts hidden and transparent, so the first ShowDialog fades in from zero.
            _hideGUI();

            xESASelectionGlassPane.Clicked += delegate { HideDialog(); };
        }
        private Boolean handleBeanAction()
        {
            if (disposedYet) return false;
            if (_currentEKSDetails == null) return false;

            try
            {
            }
            catch (Exception e) { DefaultXamarinActivity.getFoodApp().handleException(e); }

            return true;
        }
        private void _hideGUI()
        {
            Content.Opacity = 0;
            IsVisible = false;
        }
        private void _prepareShow()
        {
            Content.Opacity = 0;
            IsVisible = true;
        }
        public void resetHorizontalPosition()
        {
            xGridMain.ColumnDefinitions[2].Width = new GridLength(88, GridUnitType.Absolute);
        }
        public void ShowDialog(BrarivanArticleDetail4EKS  _details)
        {
            if (disposedYet) return;
            if (_details == null) return;
            // A call while the dialog is visible is ignored, which keeps the current picker and
            // details. This also covers the fade-out period, because IsVisible only turns false
            // when the posted hide runs.
            if (IsVisible) return;

            // Old pickers are disposed before they are removed, so the grid holds only the new
            // picker.
            disposeChildren(xESASelectionDialogPickerGrid);
            xESASelectionDialogPickerGrid.Children.Add(new ESASelectionPicker(_details, this));

            _prepareShow();

            _currentEKSDetails = _details;
            ShowDialogAsync();
        }
        public Boolean HideDialog()
        {
            _currentEKSDetails = null;
            if (disposedYet) return false;
            if (!IsVisible) return false;

            HideDialogAsync();

            return true;
        }
        private async void ShowDialogAsync()
        {
            await Content.FadeTo(1, 125, Easing.CubicIn);
            // Opacity is set to exactly 1 in a later queued run, after the fade ends; the runnable
            // does nothing if the dialog was disposed in the meantime.
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity{ _outer = this, _visible = true });
        }
        private async void HideDialogAsync()
        {
            await Content.FadeTo(0, 125, Easing.CubicOut);
            // IsVisible turns false only when this posted run executes, so until then ShowDialog
            // still treats the dialog as visible and returns.
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity{ _outer = this, _visible = false });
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
            disposeChildren(xESASelectionDialogPickerGrid);
            Content = null;
        }
        private class PageContentOpacity : Runnable
        {
            public ESASelectionDialog _outer { get; set; }
            public bool _visible { get; set; }
            public void run()
            {
                if (!_outer.disposedYet)
                {
                    if (_visible) _outer.Content.Opacity = 1; else _outer._hideGUI();
                }
            }
        }
        public void esaLimitSelected(BrarivanArticleDetail4EKS adetails, int aItemPos)
        {
            if (disposedYet) return;

            try
            {
                // The dialog hides before the input is checked, so an out-of-range position still
                // closes it and leaves the stored selection unchanged.
                HideDialog();

                if (adetails == null) return;
                if (aItemPos < 0) return;
                if (aItemPos >= adetails.ObservedSelectedArticle4ESASuggestions.Count) return;

                // For example, with three suggestions an aItemPos of 2 passes the checks and sets
                // the selected position to 2.
                adetails.ObservedSelectedArticle4ESASelectedPos = aItemPos;
            }
            catch (Exception e) { DefaultXamarinActivity.getFoodApp().handleException(e); }
        }
        private void disposeChildren(Grid agrid)
        {
            if (agrid == null) return;
            foreach (View child in agrid.Children)
            {
               if (child == null) continue;
               // Only children that implement IContentFragment, such as ESASelectionPicker, are
               // disposed; Clear below removes all of them.
               if (child is IContentFragment) ((IContentFragment)child).Dispose();
            }
            agrid.Children.Clear();
        }
    }
}
