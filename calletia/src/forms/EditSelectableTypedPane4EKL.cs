/*
 * List pane for editing EKL entries that ties an EKLEditTransaction, a native edit list and an
 * EditEKLNavigationPane3 together, and serves as that pane's listener. The Create overrides supply
 * the navigation pane, list view and transaction and keep references to them. A popup-menu command
 * shows an action sheet of the plain menu actions for the entry, and the chosen one runs through
 * BrarivanGUIRunnable. On Back, an open sort panel is closed first. If there are unsaved changes,
 * the user chooses to save or discard, and either choice ends by navigating back through the
 * current activity.
 */
using android.content;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using calletia.ios;
using calletia.shared;
using System;
using System.Collections.Generic;
using com.biz.brarivan.j2pcl.lang;
using Xamarin.Forms;
using com.biz.brarivan.j2pcl.util;
using System.Linq;

namespace calletia.forms
{

	public class EditSelectableTypedPane4EKL: BrarivanArticleTypedResultPane<EKL, LIF, EKP>,
		INestedTransactionView<EKL, LIF, EKP>,
		EditEKLNavigationPane3.ContentViewListener
	{
		/// <summary>
		/// Shows the action sheet and is passed to OnGoBack when editing ends.
		/// </summary>
		private readonly ContentPage myparent;
		private NativeListView2EditEKL mylist;
		private EditEKLNavigationPane3 mynavipane;

		public EditSelectableTypedPane4EKL(ContentPage parent, Intent intent) :
			base(parent, intent, null, false, false, false, false, false, new String[0], true, false, false)
		{
			myparent = parent;
		}
		/// <summary>
		/// The pane shares this pane's transaction and reports back through the listener interface.
		/// The reference lets ShouldCancelBackButton ask it first.
		/// </summary>
		public override IContentFragment CreateNavigationFragment()
		{
			return mynavipane = new EditEKLNavigationPane3((EKLEditTransaction)
				BrarivanArticleListTransaction, this);
		}

		/// <summary>
		/// Kept so setEditEKLSortable and DisplayActionSheet can reach the list.
		/// </summary>
		protected override NativeListView2 CreateResultListView()
		{
			return mylist = new NativeListView2EditEKL();
		}

		protected override WST4WGRDetailsTransaction <EKL, LIF, EKP>  CreateResultTransaction(out WST7ViewDetails2Transaction <EKP, EKL>  details)
		{
			var tra = new EKLEditTransaction(DefaultXamarinActivity.getFoodApp(), null, null, null);
			// details is assigned before the null check, so the caller receives it even when null
			// is returned.
			details = tra.getViewDetailsTransaction();
			// If either filtered model is missing, it returns null without subscribing to property
			// changes.
			if (tra.FilteredModel == null || tra.getViewDetailsTransaction().FilteredModel == null)
			{
				return null;
			}
			((WST7ViewDetails2Transaction<EKP, EKL>)tra.getViewDetailsTransaction()).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.observedBrarivanArticle_PropertyChanged);
			return tra;
		}

		/// <summary>
		/// Detaching unregisters observedBrarivanArticle_PropertyChanged. Without it the transaction
		/// would keep a reference to this disposed pane.
		/// </summary>
		protected override void OnDisposing()
		{
			((WST7ViewDetails2Transaction<EKP, EKL>)((EKLEditTransaction)this.BrarivanArticleListTransaction).getViewDetailsTransaction()).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.observedBrarivanArticle_PropertyChanged);
			// References are dropped before base teardown runs.
			mylist = null;
			mynavipane = null;
			base.OnDisposing();
		}

		public override void doPerformSearch(String searchtext, bool extendedsearch)
		{
			try
			{
				if (this.disposedYet)
				{
					return;
				}
			}
			catch (Exception exception)
			{
				DefaultXamarinActivity.getFoodApp().handleException(exception);
			}
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
		}

		/// <summary>
		/// Row selection is ignored here, and the base handler is not called.
		/// </summary>
		protected override void xResultList_ItemSelected(Object sender, SelectedItemChangedEventArgs e)
		{
		}

		protected override void xResultList_ExecutePopupMenuCommand(Object sender, SelectedItemChangedEventArgs e)
		{
			if (disposedYet)
			{
				return;
			}
			try
			{
				base.xResultList_ExecutePopupMenuCommand(sender, null);
				if ((e == null))
				{
					return;
				}
				// The selected item is expected to be a SetPopupMenuActionEvent carrying bean,
				// handler, action and local state.
				NativeListView2.SetPopupMenuActionEvent item = (NativeListView2.SetPopupMenuActionEvent)e.SelectedItem;
				if (item == null)
				{
					return;
				}
				DisplayActionSheet(item.SelectableBean, item.handler, item.beanaction, item.LocalState);
			}
			catch (Exception exception)
			{
				DefaultXamarinActivity.getFoodApp().handleException(exception);
			}
		}

		private void DisplayActionSheet(SelectableDataBean bean, IDataBeanMenuActionHandler nativehandler, IFoodAppMenueAction _action, Object localState)
		{
			// The offered actions come from the list items' data bean context. The event's own
			// handler is preferred only when the action runs.
			IDataBeanMenuActionHandler handler = ((IBrarivanDataBeanBindable)mylist.Items).DataBeanContext;
			IList<IFoodAppMenueAction> actions = handler.getDataBeanMenuActions(bean, null);
			if (actions == null || actions.Count <= 0)
			{
				return;
			}
			List<string> list = new J2CVector<string>();
			List<IFoodAppMenueAction> aarray = new J2CVector<IFoodAppMenueAction>();
			// Keeps only MENUEACTION_ACTION entries and adds to both lists together so indices
			// match. For example, actions [A action, B other, C action] give labels [A, C] and
			// actions [A, C].
			foreach (IFoodAppMenueAction a in actions)
			{
				if (a.ActionType == MenuActionType.MENUEACTION_ACTION)
				{
					list.Add(DefaultXamarinActivity.getFoodApp().Resources.getString(a.Label));
					aarray.Add(a);
				}
			}
			if (list.Count <= 0)
			{
				return;
			}
			// Falls back to the context handler when the event carries none.
			DisplayActionSheetAsync(nativehandler != null ? nativehandler : handler, bean, list.ToArray(), aarray.ToArray(), localState);
		}

		private async void DisplayActionSheetAsync(IDataBeanMenuActionHandler handler, SelectableDataBean bean, string[] commands, IFoodAppMenueAction[] actions, Object localState)
		{
			try
			{
				var action = await this.myparent.DisplayActionSheet
				(
					null,
					DefaultXamarinActivity.getFoodApp().Resources.getString("action_cancel"),
					null,
					commands
				);
				if (action == null)
				{
					return;
				}
				// Looks the chosen label up by its position in commands, which was filled in step
				// with actions, so both arrays share the same order.
				int index = Array.IndexOf(commands, action);
				// The cancel label is not among commands, so IndexOf gives -1, result is null and
				// nothing runs.
				IFoodAppMenueAction result = index >= 0 ? actions[index] : null;
				if (result == null)
				{
					return;
				}
				// The action runs through BrarivanGUIRunnable. ExecuteActionSheetActionGUI reads
				// its four values by position, so this array order must stay handler, bean,
				// action, state.
				BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), new Action<IGUIRunnableParameters>(ExecuteActionSheetActionGUI),
					new GenericGUIRunnableParameters(new Object[] { handler, bean, result, localState }));
			}
			catch (Exception exception)
			{
				DefaultXamarinActivity.getFoodApp().handleException(exception);
			}
		}

		private void ExecuteActionSheetActionGUI(IGUIRunnableParameters p)
		{
			// Runs later via BrarivanGUIRunnable, so the pane may be disposed by then and is
			// checked again.
			if (this.disposedYet)
			{
				return;
			}
			try
			{
				IDataBeanMenuActionHandler handler = (IDataBeanMenuActionHandler)((Object[])((GenericGUIRunnableParameters)p).Value)[0];
				SelectableDataBean bean = (SelectableDataBean)((Object[])((GenericGUIRunnableParameters)p).Value)[1];
				IFoodAppMenueAction action = (IFoodAppMenueAction)((Object[])((GenericGUIRunnableParameters)p).Value)[2];
				Object state = ((Object[])((GenericGUIRunnableParameters)p).Value)[3];
				// Local handlers also receive the saved local state; other handlers get only bean
				// and action.
				if (handler is ILocalDataBeanMenuActionHandler)
				{
					((ILocalDataBeanMenuActionHandler)handler).OnDataBeanMenuAction(bean, null, action, state);
				}
				else
				{
					handler.OnDataBeanMenuAction(bean, null, action);
				}
			}
			catch (Exception exception)
			{
				DefaultXamarinActivity.getFoodApp().handleException(exception);
			}
		}

		public void SetBaseTransaction(WST4WGRDetailsTransaction<EKL, LIF, EKP> _resultTransaction, WST7ViewDetails2Transaction<EKP, EKL> _detailsTransaction)
		{
			if (this.disposedYet)
			{
				return;
			}
			try
			{
				((EditSelectableTransaction<EKL, LIF, EKP>)((EKLEditTransaction)this.BrarivanArticleListTransaction)).SetBaseTransaction(_resultTransaction, _detailsTransaction);
			}
			catch (Exception exception)
			{
				DefaultXamarinActivity.getFoodApp().handleException(exception);
			}
		}

		/// <summary>
		/// Order: a disposed pane defers to base. Otherwise the navigation pane may close sorting
		/// first, then unsaved changes trigger the save prompt and consume Back; only then does
		/// base decide.
		/// </summary>
		public override bool ShouldCancelBackButton()
		{
			if (this.disposedYet)
			{
				return base.ShouldCancelBackButton();
			}
			if (this.mynavipane != null)
			{
				if (this.mynavipane.ShouldCancelBackButton())
				{
					return true;
				}
			}
			if (((EKLEditTransaction)this.BrarivanArticleListTransaction).ObservedAnyDataBeanModifications)
			{
				this.onAnyDataBeanModificationsFoundAskUsr();
				return true;
			}
			return base.ShouldCancelBackButton();
		}

		/// <summary>
		/// Accept (save) runs OnApplyChanges and the other button (discard) runs OnDiscardChanges.
		/// Both go through BrarivanGUIRunnable with null parameters via the private overloads
		/// matching Action&lt;IGUIRunnableParameters&gt;.
		/// </summary>
		private async void onAnyDataBeanModificationsFoundAskUsr()
		{
			if (this.disposedYet)
			{
				return;
			}
			if (await Xamarin.Forms.Application.Current.MainPage.DisplayAlert
			(
				DefaultXamarinActivity.getFoodApp().Resources.getString("action_editekl_save_changes_title"),
				DefaultXamarinActivity.getFoodApp().Resources.getString("action_editekl_save_changes_msg"),
				DefaultXamarinActivity.getFoodApp().Resources.getString("action_save_changes"),
				DefaultXamarinActivity.getFoodApp().Resources.getString("action_editekl_discard_changes_long")
			))
			{
				BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), new Action<IGUIRunnableParameters>(OnApplyChanges), null);
			} 
			else
			{
				BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), new Action<IGUIRunnableParameters>(OnDiscardChanges), null);
			}
		}
		/// <summary>
		/// Called from the navigation pane's cancel button and from the save prompt. It discards
		/// changes, then leaves the page.
		/// </summary>
		public void OnDiscardChanges()
		{
				if (this.disposedYet)
				{
					return;
				}
				try
				{
					((EditSelectableTransaction<EKL, LIF, EKP>)((EKLEditTransaction)this.BrarivanArticleListTransaction)).discardDataBeanModifications();
					((CalleTiaDefaultActivity)DefaultXamarinActivity.currentInstance()).OnGoBack((ICalleTiaPage)(object)myparent);
				}
				catch (Exception exception)
				{
					DefaultXamarinActivity.getFoodApp().handleException(exception);
				}
		}

		/// <summary>
		/// Adapter so the discard path fits BrarivanGUIRunnable's delegate type; the parameters are
		/// ignored.
		/// </summary>
		private void OnDiscardChanges(IGUIRunnableParameters p)
		{
			OnDiscardChanges();
		}

		/// <summary>
		/// If applying throws, navigation back is skipped and the exception goes to the app
		/// handler.
		/// </summary>
		public void OnApplyChanges()
		{
			if (this.disposedYet)
			{
				return;
			}
			try
			{
				((EditSelectableTransaction<EKL, LIF, EKP>)((EKLEditTransaction)this.BrarivanArticleListTransaction)).applyDataBeanModifications();
				((CalleTiaDefaultActivity)DefaultXamarinActivity.currentInstance()).OnGoBack((ICalleTiaPage)(object)myparent);
			}
			catch (Exception exception)
			{
				DefaultXamarinActivity.getFoodApp().handleException(exception);
			}
		}
		private void OnApplyChanges(IGUIRunnableParameters p)
		{
			OnApplyChanges();
		}


		/// <summary>
		/// Enabling sets the list flag and posts a sort info message as the details transaction's
		/// status. Disabling only clears the flag and leaves the status message in place.
		/// </summary>
		public void setEditEKLSortable(bool flag)
		{
			if (disposedYet)
			{
				return;
			}
			if (mylist != null)
			{
				mylist.EditEKLSortable = flag;
			}
			if (flag)
			{
				((WST7ViewDetails2Transaction<EKP, EKL>)((EKLEditTransaction)this.BrarivanArticleListTransaction).getViewDetailsTransaction()).ObservedTransactionStatus =
					new TransactionInfoMessage(DefaultXamarinActivity.getFoodApp().Resources.getString("action_ekl_sort_info"));
			}
		} 
	}

}
