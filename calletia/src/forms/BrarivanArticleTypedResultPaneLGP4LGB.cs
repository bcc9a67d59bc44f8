/*
 * A result pane that lists LGP entries for the LGB currently selected in the app's search model.
 * It also offers a list menu action that switches an edit-position mode on or off. The mode is
 * stored as a preference string and read through IsEditPosME by the constructor's menu label, the
 * result list view and the result transaction. Toggling it therefore only takes effect after the
 * content reload that startEditPosME triggers. Searches reach the transaction only when extended,
 * and blank text always counts as extended. On the first view load for an intent, an empty LGO or
 * LGP search model triggers a one-time warning alert.
 */
using System;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using calletia.shared;
using android.app;
using android.content;
using com.biz.brarivan.android;
using com.biz.brarivan;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.io;
using Xamarin.Forms;
using com.biz.brarivan.j2pcl.util;

namespace calletia.forms
{
    public class BrarivanArticleTypedResultPaneLGP4LGB : BrarivanArticleTypedResultPane<LGB
                                                                , LGO
                                                                , LGP
                                                                    >
        , LGP2LGBNavigationPane3.ContentViewListener
    {
        /// <summary>
        /// Reads the same preference key that startEditPosME writes, with "false" as the default.
        /// Only the exact string "true" turns the mode on, so a missing key or any other stored
        /// value means off.
        /// </summary>
        public static bool IsEditPosME()
        {
            string v = DefaultXamarinActivity.getFoodApp().PresentationModel.getPrefString(
                "i." + typeof(NativeListView2LGP).Name + ".TableViewEditPosME", "false");
            return "true".Equals(v);
        }

        /// <summary>
        /// The second menu label offers the opposite of the current mode. With the mode on it shows
        /// the edit_bspme entry, and OnListActionCommand maps that to startEditPosME(false). With
        /// the mode off it shows edit_posme, which maps to startEditPosME(true).
        /// </summary>
        public BrarivanArticleTypedResultPaneLGP4LGB(ContentPage parent, Intent intent)
			: base(
                parent, intent, DefaultXamarinActivity.getFoodApp().Resources.getString("wst7_search_input_hint"),
				/*local=*/true,
				/*barcodereadout=*/false,
				/*scanboxhint=*/true,
				/*navigation=*/true,
				/*disablesearch=*/false,
                new string[] {
                    DefaultXamarinActivity.getFoodApp().Resources.getString(
                        "action_list_extended_search"), 
                    BrarivanArticleTypedResultPaneLGP4LGB.IsEditPosME() ? 
                        DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_lgp_edit_bspme") : 
                        DefaultXamarinActivity.getFoodApp().Resources.getString("action_list_lgp_edit_posme")
                },
                /*meniceactionsyet=*/true,
				/*incremental=*/true,
				/*useHTTP=*/false)
        {
        }

        /// <summary>
        /// Passes the list transaction cast to LGP4LGBDetails4LGBTransaction, the type
        /// CreateResultTransaction builds. It passes itself as the listener, since this class
        /// implements the pane's ContentViewListener.
        /// </summary>
        public override IContentFragment CreateNavigationFragment()
        {
            return new LGP2LGBNavigationPane3(
                (LGP4LGBDetails4LGBTransaction)BrarivanArticleListTransaction,
                this
                );
        }

        /// <summary>
        /// The flag is copied once when the view is created, so a later preference change reaches
        /// the list only through a reload.
        /// </summary>
        protected override NativeListView2 CreateResultListView()
        {
            return new NativeListView2LGP()
            {
                TableViewEditPosME = BrarivanArticleTypedResultPaneLGP4LGB.IsEditPosME()
            };
        }

        public override bool OnListActionCommand(string action)
        {
            // Actions are matched against the localized resource strings, so they match whatever
            // text the constructor put into the menu.
            if (DefaultXamarinActivity.getFoodApp().Resources.getString(
                    "action_list_lgp_edit_posme")
                .Equals(action))
            {
                startEditPosME(true);
                return true;
            }
            else if (DefaultXamarinActivity.getFoodApp().Resources.getString(
                    "action_list_lgp_edit_bspme")
                .Equals(action))
            {
                startEditPosME(false);
                return true;
            }
            else
            {
                return base.OnListActionCommand(action);
            }
        }

        /// <summary>
        /// A disposed pane neither writes the preference nor reloads. Any failure goes to the app's
        /// exception handler instead of escaping the menu command.
        /// </summary>
        private void startEditPosME(bool flag)
        {
            if (this.disposedYet)
            {
                return;
            }
            try
            {
               
                DefaultXamarinActivity.getFoodApp().PresentationModel.putPrefString(
                    "i." + typeof(NativeListView2LGP).Name + ".TableViewEditPosME", 
                    flag ? "true" : "false");

                // The reload is what rebuilds the transaction and the list view, so both read the
                // new flag value.
                this.OnReloadContentActivity(null);

            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }
       
        protected override WST4WGRDetailsTransaction<LGB,
                LGO, LGP> CreateResultTransaction(
            out WST7ViewDetails2Transaction<LGP, LGB>
                details
            )
        {
            // Uses the LGB selected at this moment, together with the current mode flag.
            var trans = new LGP4LGBDetails4LGBTransaction(
                  DefaultXamarinActivity.getFoodApp(),
                  DefaultXamarinActivity.getFoodApp().PresentationModel.LGBSearchModel.Selected,
                  null,
                  null,
                  BrarivanArticleTypedResultPaneLGP4LGB.IsEditPosME()
                  );
            // The out parameter is assigned before the null check, so the caller gets the details
            // transaction even when this method returns null.
            details = trans.getViewDetailsTransaction();
            if ((trans.FilteredModel == null)||(trans.getViewDetailsTransaction().FilteredModel == null))
            {
                // When either filtered model is missing, no PropertyChanged handler is attached
                // and the caller receives null.
                return null;
            }
            // Detached again in OnDisposing.
            trans.getViewDetailsTransaction().PropertyChanged +=
                observedBrarivanArticle_PropertyChanged;
            return trans;
        }

        /// <summary>
        /// Unsubscribes through the current list transaction before base disposal runs.
        /// </summary>
        protected override void OnDisposing()
        {
            ((LGP4LGBDetails4LGBTransaction)this.BrarivanArticleListTransaction).getViewDetailsTransaction().PropertyChanged -=
                observedBrarivanArticle_PropertyChanged;
            base.OnDisposing();
        }

        /// <summary>
        /// Traced cases: ("", false) becomes extended and is forwarded; ("abc", false) returns
        /// without searching; ("abc", true) is forwarded unchanged.
        /// </summary>
        public override void doPerformSearch(string searchtext, bool extendedsearch)
        {
            try
            {
                if (this.disposedYet)
                {
                    return;
                }

                // in case no search text is given we always do a extended search
                // to proper react to external state changes for now e.g.
                // being released in our usercase
                if (string.IsNullOrWhiteSpace(searchtext))
                {
                    extendedsearch = true;
                }

                // A non-extended search with real text does nothing here.
                if (!extendedsearch)
                {
                    return;
                }

                // now triggers LGP update e.g. with some permission changes to the
                // producer of the base LGB

                ((LGP4LGBDetails4LGBTransaction)this.BrarivanArticleListTransaction).doPerformSearch(
                    searchtext,
                    extendedsearch);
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

        protected override void OnViewDidLoad()
        {
            // The base load runs first; the disposal check comes after it.
            base.OnViewDidLoad();
            if (this.disposedYet)
            {
                return;
            }
            try
            {
                // output not rederable yet we have to break up.
                if (_intent.getBooleanExtra(
                        "BrarivanArticleTypedResultPaneLGP4LGB.empty.lgp.warned.yet", false))
                {
                    return;
                }

				if ((DefaultXamarinActivity.getFoodApp().PresentationModel.LGOSearchModel.Empty)|| (
					DefaultXamarinActivity.getFoodApp().PresentationModel.LGPSearchModel.Empty)
				)
				{
					// The flag is set before the alert is queued, so another load that runs before
					// the alert appears does not queue a second one.
					_intent.putExtra(
						"BrarivanArticleTypedResultPaneLGP4LGB.empty.lgp.warned.yet", true);

					// The alert runs later through the GUI runnable. It has its own try/catch
					// because an exception there would not reach the outer catch of this method.
					BrarivanGUIRunnable.Execute(
						DefaultXamarinActivity.getFoodApp(),
						gobj =>
						{
							try
							{
								OnEmptyLGPWarning();
							}
							catch (Exception ex)
							{
								DefaultXamarinActivity.getFoodApp().handleException(ex);
							}
                    }, (IGUIRunnableParameters)null);
				}
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

		/// <summary>
		/// Shows a one-button alert whose title and message come from resources. The accept slot is
		/// null and the single button, labelled "ok", is the cancel slot.
		/// </summary>
		private async void OnEmptyLGPWarning()
		{
			if (this.disposedYet)
			{
				return;
			}
			try
			{
				bool answer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
					     DefaultXamarinActivity.getFoodApp().Resources.getString("lgl_empty_lgp_warning_title"),
						 DefaultXamarinActivity.getFoodApp().Resources.getString("lgl_empty_lgp_warning_msg"),
					     null, DefaultXamarinActivity.getFoodApp().Resources.getString("ok"));

				if (!answer)
				{
					return;
				}
			}
			catch (Exception ex)
			{
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}
    }
}
