/*
 * Shows an overlay that lets the user pick an EKL for a set of beans, or create a new EKL, and
 * passes the choice to a menu-action handler. ShowDialog stores the beans, handler and action,
 * sizes the grid to the window and fades the content in. Selecting a list item hands those values
 * to a background runnable. After a short pause, that runnable runs the action through
 * BrarivanGUIRunnable and hides the dialog. The stored fields are cleared right after dispatch, so
 * a repeated selection event finds nothing pending. Showing and hiding finish through
 * PageContentOpacity once each fade completes.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Exception = System.Exception;
using String = System.String;
using Object = System.Object;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.lang;
using calletia.shared;
using Boolean = System.Boolean;
using Double = System.Double;

namespace calletia.forms
{
    public partial class EKLSelectDialog : ContentView, IDisposable
    {
        /// <summary>
        /// Set only by Dispose; checked before most work and again by the delayed callbacks.
        /// </summary>
        private Boolean disposedYet = false;

        private readonly NativeListView2SelectEKL listView;

        /// <summary>
        /// The pending request from ShowDialog: all three are null when no request is waiting, and
        /// in that case list selections are ignored.
        /// </summary>
        private IList<object> _beans;
        private IDataBeanMenuActionHandler _handler;
        private IFoodAppMenueAction _beanaction;

        /// <summary>
        /// Used as the base model of the EKLEditTransaction when a new EKL is created.
        /// </summary>
        private readonly EKLSearchModel _filteredEKLSelectCollection;

        public EKLSelectDialog(IBrarivanDataBeanContext _transaction, EKLSearchModel afilteredEKLSelectCollection)
        {
            _filteredEKLSelectCollection = afilteredEKLSelectCollection;

            InitializeComponent();
            // The overlay stays hidden and transparent until ShowDialog is called.
            _hideGUI();

            listView = new NativeListView2SelectEKL
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Items are bound to ObservedEKLSelectCollection on the passed transaction, not to
            // _filteredEKLSelectCollection.
            listView.SetBinding(listView.getItemsProperty(), "ObservedEKLSelectCollection");
            listView.BindingContext = _transaction;
            listView.ItemSelected += xListView_ItemSelected;

            // Left 0, right 3, top 0, bottom 1 places the list in row 0, spanning columns 0 to 2.
            xGridContent.Children.Add(listView, 0, 3, 0, 1);

            // A tap on the glass pane goes through HideDialog, so the visibility and
            // hidingDisabled checks apply.
            xBSPMeGlassPane.Clicked += (sender, e) =>
            {
                HideDialog();
            };
        }

        void xListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Each guard returns quietly, so a selection made with no pending request does
                // nothing.
                if (e == null)
                {
                    return;
                }

                if (e.SelectedItem == null)
                {
                    return;
                }

                if (_beans == null)
                {
                    return;
                }

                if (_handler == null)
                {
                    return;
                }

                if (_beanaction == null)
                {
                    return;
                }

                // The values are copied into the parameter array before the fields are cleared
                // below, so the async work keeps its own references while any later selection
                // finds null fields.
                BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), ExecuteHandleBeanActionAsync,
                    new GenericAsyncRunnableParameters(new Object[] {e.SelectedItem, _beans, _handler, _beanaction}));

                _beans = null;
                _handler = null;
                _beanaction = null;
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        private void ExecuteHandleBeanActionAsync(IAsyncRunnableParameters p)
        {
            // The background runnable waits 150 ms before handing the same array over to the GUI
            // runnable.
            Thread.sleep(150L);

            BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), ExecuteHandleBeanActionGUI,
                new GenericGUIRunnableParameters((Object[]) ((GenericAsyncRunnableParameters) p).Value));
        }

        private void ExecuteHandleBeanActionGUI(IGUIRunnableParameters
            p)
        {
            if (disposedYet)
            {
                return;
            }

            // Indexes follow the array built in xListView_ItemSelected: selected item, beans,
            // handler, action. The cast expects the selected item to be an EKL.
            var aekl = (EKL) ((Object[]) ((GenericGUIRunnableParameters) p).Value)[0];
            var beans
                = (IList<object>) ((Object[]) ((GenericGUIRunnableParameters) p).Value)[1];
            var handler = (IDataBeanMenuActionHandler) ((Object[]) ((GenericGUIRunnableParameters) p).Value)[2];
            var beanaction = (IFoodAppMenueAction) ((Object[]) ((GenericGUIRunnableParameters) p).Value)[3];

            // The action runs before the hide; HideDialog returns early if the dialog is already
            // hidden or disposed.
            handleBeanAction(aekl, beans, handler, beanaction);
            HideDialog();
        }

        private void handleBeanAction(EKL aekl, IList<Object> beans, IDataBeanMenuActionHandler handler,
                                      IFoodAppMenueAction beanaction)
        {
            if (disposedYet)
            {
                return;
            }

            try
            {
                // Only beans[0] is passed, with an EKP_DML WST context-menu action labelled
                // action_wst_add_2_ekl that is built here. An empty bean list throws at the index,
                // and that exception goes to handleException.
                handler.OnDataBeanMenuAction(aekl, (BrarivanDataBeanIf) beans[0],
                    new FoodAppMenueAction(ServerEventType4FoodAppConst.EKP_DML,
                        MenuActionDescriptor.CONTEXT_MENU_ACTION_WST,
                        DefaultXamarinActivity.getFoodApp().Resources.getString(
                            "action_wst_add_2_ekl")));
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        private void _hideGUI()
        {
            Content.Opacity = 0.0;
            IsVisible = false;
        }

        /// <summary>
        /// Makes the view visible while still fully transparent, so the fade-in starts from opacity
        /// 0.
        /// </summary>
        private void _prepareShow()
        {
            Content.Opacity = 0.0;
            IsVisible = true;
        }

        public void ShowDialog(IList<object> beans, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction)
        {
            if (disposedYet)
            {
                return;
            }

            // A second ShowDialog while visible is ignored, keeping the first pending request.
            if (IsVisible)
            {
                return;
            }

            var window = Application.Current.MainPage.Bounds;
            // isPortrait is true when the window is wider than it is tall.
            var isPortrait = window.Width > window.Height;

            // Row 0 takes the leftover space, and row 1 gets three quarters of the window height;
            // for example, an 800-high window gives row 1 a height of 600.
            xGridMain.RowDefinitions[0].Height = new GridLength(1.0, GridUnitType.Star);

            xGridMain.RowDefinitions[1].Height = new GridLength(window.Height * 3 / 4, GridUnitType.Absolute);

            // Column 1 width on a tablet is half the window width when isPortrait and two thirds
            // otherwise. On a phone it is two thirds when isPortrait; otherwise it is the full
            // width and row 0 collapses to 0. A 1200-wide window therefore gives 600, 800 or 1200.
            if (SharedResources.isTabletView())
            {
                // tablet
                if (isPortrait)
                {
                    xGridMain.ColumnDefinitions[1].Width = new GridLength(window.Width * 1 / 2, GridUnitType.Absolute);
                }
                else
                {
                    xGridMain.ColumnDefinitions[1].Width = new GridLength(window.Width * 2 / 3, GridUnitType.Absolute);
                }
            }
            else
            {
                // smartphone
                if (isPortrait)
                {
                    xGridMain.ColumnDefinitions[1].Width = new GridLength(window.Width * 2 / 3, GridUnitType.Absolute);
                }
                else
                {
                    xGridMain.RowDefinitions[0].Height = new GridLength(0.0, GridUnitType.Absolute);
                    xGridMain.ColumnDefinitions[1].Width = new GridLength(window.Width, GridUnitType.Absolute);
                }
            }

            // Resets any selection left from an earlier showing before the new request is stored.
            listView.Selected = null;
            listView.ClearSelection++;

            _beans = beans;
            _handler = handler;
            _beanaction = beanaction;

            _prepareShow();

            // Not awaited: ShowDialog returns while the fade-in is still running.
            ShowDialogAsync();
        }

        /// <summary>
        /// Returns true only when a fade-out was started. It returns false when disposed, already
        /// hidden, or while action_ekl_add holds hidingDisabled.
        /// </summary>
        public Boolean HideDialog()
        {
            if (disposedYet)
            {
                return false;
            }

            if (!IsVisible)
            {
                return false;
            }

            if (hidingDisabled)
            {
                return false;
            }

            HideDialogAsync();

            return true;
        }

        private async void ShowDialogAsync()
        {
            // After the 250 ms fade, the opacity is set exactly to 1.0 through a queued
            // PageContentOpacity.
            await Content.FadeTo(1.0, 250, Easing.CubicIn);

            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity {_outer = this, _visible = true});
        }

        private async void HideDialogAsync()
        {
            await Content.FadeTo(0.0, 250, Easing.CubicOut);
            DefaultXamarinActivity.getFoodApp().invokeLater(new PageContentOpacity {_outer = this, _visible = false});
        }

        /// <summary>
        /// Queued through invokeLater after a fade finishes. When _visible is false it calls
        /// _hideGUI, so IsVisible becomes false only after the fade-out. Nothing happens if the
        /// dialog was disposed meanwhile.
        /// </summary>
        private class PageContentOpacity : Runnable
        {
            public EKLSelectDialog _outer { get; set; }
            public Boolean _visible { get; set; }

            public void run()
            {
                if (!_outer.disposedYet)
                {
                    if (_visible)
                    {
                        _outer.Content.Opacity = 1.0;
                    }
                    else
                    {
                        _outer._hideGUI();
                    }
                }
            }
        }

        /// <summary>
        /// A repeat call returns at once, and the flag is set before OnDisposing, so the dialog
        /// counts as disposed even if clean-up throws.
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
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        /// <summary>
        /// The Content check turns a repeated clean-up into a no-op; after Content is cleared, the
        /// delayed runnables rely on disposedYet to avoid touching it.
        /// </summary>
        private void OnDisposing()
        {
            if (Content == null)
            {
                return;
            }

            listView.ItemSelected -= xListView_ItemSelected;

            Content = null;
        }

        private void OnNewClicked(object sender, EventArgs args)
        {
            if (disposedYet)
            {
                return;
            }

            action_ekl_add();
        }

        private void OnCancelClicked(object sender, EventArgs args)
        {
            if (disposedYet)
            {
                return;
            }

            HideDialog();
        }

        /// <summary>
        /// Creates an EKLEditTransaction over _filteredEKLSelectCollection, builds an EKLNew from
        /// its prototype and applies it. When a request with at least one bean is pending, the new
        /// EKL goes to the handler with the same add-to-EKL action used for list selection. The
        /// pending fields are not cleared here.
        /// </summary>
        private void action_ekl_add()
        {
            if (disposedYet)
            {
                return;
            }

            EKLEditTransaction transactionEKL = null;

            try
            {
                transactionEKL = new EKLEditTransaction(DefaultXamarinActivity.getFoodApp(), null, null, null);
                transactionEKL.SetBaseModel(_filteredEKLSelectCollection);

                if ((transactionEKL.FilteredModel != null)
                     && (transactionEKL.getViewDetailsTransaction().FilteredModel != null))
                {
                    
                    var aeklPrototyp = transactionEKL.EKLNewPrototyp;

                    if (aeklPrototyp != null)
                    {
                        var aeklnew = new EKLNew(aeklPrototyp);

                        transactionEKL.OnDataBeanMenuAction(aeklnew, null, transactionEKL.EKLNEWACTION);
                        transactionEKL.applyDataBeanModifications();

                        if ((_handler != null) && (_beans != null) && (_beans.Count > 0))
                        {
                            // hidingDisabled is set only around the handler call, so a HideDialog
                            // triggered from inside the handler returns false; finally resets it
                            // even after an exception.
                            hidingDisabled = true;

                            _handler.OnDataBeanMenuAction(aeklnew, (BrarivanDataBeanIf) _beans[0],
                                new FoodAppMenueAction(ServerEventType4FoodAppConst.EKP_DML,
                                    MenuActionDescriptor.CONTEXT_MENU_ACTION_WST,
                                    DefaultXamarinActivity.getFoodApp().Resources.getString(
                                        "action_wst_add_2_ekl")));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
            finally
            {
                hidingDisabled = false;
            }

            // The commit has its own try block, so it still runs after a failure above, as long as
            // the transaction was created.
            try
            {
                if (transactionEKL != null)
                {
                    transactionEKL.commit();
                }

                transactionEKL = null;
            }
            catch (Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        /// <summary>
        /// Set only inside action_ekl_add; while true, HideDialog refuses to hide.
        /// </summary>
        private bool hidingDisabled;
    }
}
