/*
 * Sets up the EKP4EKL result pane, which adds a position edit toggle and EKL add and edit actions
 * to the search list. Edit mode is held in the intent extra
 * i.NativeListView2EKP.TableViewEditPosME. IsEditPosME reads it for the action label, the list
 * view and the transaction, and startEditPosME rewrites it and reloads the content. A
 * PropertyChanged handler is attached to the details transaction when it is created and detached
 * on disposal. The EKPDML listener is registered when a sub-page starts and removed when this pane
 * appears again.
 */
namespace calletia.forms
{
	using System;
	using android.content;
	using com.biz.brarivan.android;
	using com.biz.brarivan.app;
	using com.biz.brarivan.app.common;
	using com.biz.brarivan.cloud.beans;
	using com.biz.brarivan.cloud.lists;
	using com.biz.brarivan.cloud.model;
	using com.biz.brarivan.cloud.transactions;
	using com.biz.brarivan.toolkit;
	using ios;
	using calletia.shared;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	public class BrarivanArticleTypedResultPaneEKP4EKL : BrarivanArticleTypedResultPane<EKL, LIF, EKP>, EKP2EKLNavigationPane3.ContentViewListener
	{
		public BrarivanArticleTypedResultPaneEKP4EKL(ContentPage parent, Intent intent)
			: base(
				parent,
				intent,
				((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("wst7_search_input_hint"),
				false,
				false,
				true,
				true,
				false,
				new String[]
				{
					((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_extended_search"),
					((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_2_coldstore"),
					IsEditPosME(intent)
						? ((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_ekp_edit_bspme")
						: ((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_ekp_edit_posme"),
					((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_addekl"),
					((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_editekl")
				}, true, true, false)
		{
		}

		/// <summary>
		/// Only the exact, case-sensitive extra "true" gives true; a missing extra, "True" or
		/// "false" all give false.
		/// </summary>
		public static bool IsEditPosME(Intent intent)
		{
			string par = intent.getStringExtra("i.NativeListView2EKP.TableViewEditPosME");
			if (par == null)
			{
				return false;
			}
			return "true".Equals(par);
		}

		public override IContentFragment CreateNavigationFragment()
		{
			return new EKP2EKLNavigationPane3(
				(EKP4EKLDetails4EKLTransaction) this.BrarivanArticleListTransaction,
				this);
		}

		protected override NativeListView2 CreateResultListView()
		{
			return new NativeListView2EKP
			{
				TableViewEditPosME = IsEditPosME(this._intent)
			};
		}

		private void startEditPosME(bool flag)
		{
			if (disposedYet)
			{
				return;
			}
			try
			{
				// The flag is written into this pane's own intent, which IsEditPosME later reads
				// in CreateResultListView and CreateResultTransaction.
				this._intent.putExtra("i.NativeListView2EKP.TableViewEditPosME", flag ? "true" : "false");
				OnReloadContentActivity(_intent);
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		protected override WST4WGRDetailsTransaction<EKL, LIF, EKP> CreateResultTransaction(
			out WST7ViewDetails2Transaction<EKP, EKL> details)
		{
			var result = new EKP4EKLDetails4EKLTransaction((FoodApp) DefaultXamarinActivity.getFoodApp(),
				DefaultXamarinActivity.getFoodApp().PresentationModel.EKLSearchModel.Selected, null, null,
				!IsEditPosME(_intent));

			details = result.getViewDetailsTransaction();

			// A missing filtered model on either transaction yields null with no handler attached;
			// details is still assigned for the out parameter.
			if (result.FilteredModel == null
				|| result.getViewDetailsTransaction().FilteredModel == null)
			{
				return null;
			}

			result.getViewDetailsTransaction().PropertyChanged += observedBrarivanArticle_PropertyChanged;
			return result;
		}

		protected override void OnDisposing()
		{
			// Detaching here mirrors the attach in CreateResultTransaction and happens before the
			// history entry and base disposal.
			this.BrarivanArticleListTransaction.getViewDetailsTransaction().PropertyChanged -=
				this.observedBrarivanArticle_PropertyChanged;

			try
			{
				// The current LIF, LKD and EKL selections are stored as a history entry. A failure
				// here is reported, and base.OnDisposing still runs.
				var selectedLIF = this.BrarivanArticleListTransaction.ObservedELLSelected;
				var selectedLKD = this.BrarivanArticleListTransaction.ObservedLKDSelected;
				var selectedEKL = this.BrarivanArticleListTransaction.ObservedEKLSelected;
				DefaultXamarinActivity.getFoodApp().PresentationModel.putEKLHistoryItem(selectedLIF,
					selectedLKD,
					selectedEKL);
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}

			base.OnDisposing();
		}

		public override void doPerformSearch(String searchtext, bool extendedsearch)
		{
			try
			{
				if (disposedYet)
				{
					return;
				}
				this.BrarivanArticleListTransaction.doPerformSearch(searchtext, extendedsearch);
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		protected override bool autoCloseDetailDrawerOnTablets()
		{
			return true;
		}

		public override bool OnListActionCommand(string action)
		{
			// The base pane gets first claim on the action. Only unclaimed actions are matched
			// against the resource labels below, and an unknown action returns false.
			if (base.OnListActionCommand(action))
			{
				return true;
			}

			if (((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_editekl").Equals(action))
			{
				action_ekl_edit();
				return true;
			}
			if (((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_addekl").Equals(action))
			{
				action_ekl_add();
				return true;
			}

			if (((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_ekp_edit_posme").Equals(
				action))
			{
				this.startEditPosME(true);
				return true;
			}

			if (((Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_list_ekp_edit_bspme").Equals(
				action))
			{
				this.startEditPosME(false);
				return true;
			}
			return false;
		}

		private void action_ekl_edit()
		{
			// Does nothing after disposal or on WINDOWS and WINPHONE targets. If no page is
			// registered under AType.EDITEKL, the start task is skipped without error.
			if (disposedYet || BrarivanDevice.OS == BrarivanTargetPlatform.WINDOWS || BrarivanDevice.OS == BrarivanTargetPlatform.WINPHONE)
			{
				return;
			}
			try
			{
				var pageImpl = DefaultXamarinActivity.currentInstance()
					.getActivity(CalleTiaActivity.AType.EDITEKL.ToString());
				if (pageImpl != null)
				{
					pageImpl.executeStartTask(DefaultXamarinActivity.getFoodApp(),
						DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, null, null);
				}
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		private void action_ekl_add()
		{
			if (disposedYet)
			{
				return;
			}
			EKLEditTransaction transaction = null;
			try
			{
				// The edit transaction is tied to this pane's list transaction and its details
				// transaction before any new EKL is created.
				transaction = new EKLEditTransaction((FoodApp) DefaultXamarinActivity.getFoodApp(), null, null, null);
				transaction.SetBaseTransaction(this.BrarivanArticleListTransaction,
					this.BrarivanArticleListTransaction.getViewDetailsTransaction());

				// A new EKL is added only when both filtered models exist and EKLNewPrototyp is
				// non-null; otherwise the transaction is committed below without that addition.
				if (transaction.FilteredModel != null
					&& transaction.getViewDetailsTransaction().FilteredModel != null)
				{
					var eklNew = transaction.EKLNewPrototyp;

					if (eklNew != null)
					{
						var newEKL = new EKLNew(eklNew);

						transaction.OnDataBeanMenuAction(newEKL, null,
							transaction.EKLNEWACTION);
						transaction.applyDataBeanModifications();
					}
				}
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
			// The commit has its own try, so it still runs when the add step above threw after the
			// transaction was built. If the constructor threw, transaction is null and nothing is
			// committed.
			try
			{
				if (transaction != null)
				{
					transaction.commit();
				}
				transaction = null;
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
			if (disposedYet)
			{
				return;
			}
			try
			{
				// Base runs first; the EKPDML listener added in OnSubIntentStarted is removed once
				// this pane shows again.
				this.BrarivanArticleListTransaction.getViewDetailsTransaction().removeEKPDMLListener();
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		public override void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			base.OnSubIntentStarted(subPage, subIntent);
			if (disposedYet)
			{
				return;
			}
			try
			{
				// Registering while a sub-page is open pairs with the removal in OnAppearing.
				this.BrarivanArticleListTransaction.getViewDetailsTransaction().registerEKPDMLListener();
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}
	}
}
