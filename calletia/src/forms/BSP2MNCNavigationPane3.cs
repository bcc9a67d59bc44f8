/*
 * Shows a summary pane for a food inspection protocol: the controlled company, its contact person
 * and its recipe, all read from app preferences, plus a label listing declaration errors on the
 * menu, two allergen tables, an additive table with a legend and a protocol history. The owner
 * pushes fresh data through updateProtocol. Each table is rebuilt only when the checksum string
 * the caller passes differs from the one stored after the previous call. Taps are forwarded to a
 * ContentViewListener. Dispose sets a flag that turns every tap handler and updateProtocol into a
 * no-op and detaches Content. Submitting first asks the user to confirm, then schedules a runnable
 * through the app's invokeLater; the runnable checks the flag again before it calls the listener.
 */
using System;
using System.Text;

using Xamarin.Forms;

using android.text;

using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using static com.biz.brarivan.cloud.beans.PRD;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.math;
using com.biz.brarivan.j2pcl.util;

using calletia.shared;

namespace calletia.forms
{
    public partial class BSP2MNCNavigationPane3 : ContentView, IContentFragment, IDisposable
    {
        /// <summary>
        /// Callbacks the pane raises toward its owner. Each one is invoked only while the pane is
        /// not disposed, and only when a listener was supplied.
        /// </summary>
        public interface ContentViewListener
        {
            void notifySelectableSelected(MNC item);

            void OnControlledCompanyClicked();
            void OnControlledRecipeClicked();
            void OnDeclarationErrorsOnMenuClicked();

            void OnSubmitProtocolNow();
        }

        /// <summary>
        /// App object fetched once from the static activity accessor. It supplies preferences,
        /// localized strings, the presentation model, exception handling and invokeLater to every
        /// method here.
        /// </summary>
        private readonly FoodApp sellyapp;
        private readonly BSP4MNCDetails4FITransaction _bsp4bstViewModel;
        private readonly ContentViewListener listener;
        /// <summary>
        /// Set once by Dispose and never cleared. Every handler checks it first, so events that
        /// arrive late do nothing.
        /// </summary>
        private bool disposedYet = false;

        /// <summary>
        /// The binding context is set before InitializeComponent, so bindings created from the
        /// markup see the transaction from the start. The declaration-errors label is filled at
        /// once from the presentation model, which means it shows text before the first
        /// updateProtocol call.
        /// </summary>
        public BSP2MNCNavigationPane3(BSP4MNCDetails4FITransaction _bsp4bstViewModel, ContentViewListener alistener)
        {
            sellyapp = DefaultXamarinActivity.getFoodApp();

            listener = alistener;
            this._bsp4bstViewModel = _bsp4bstViewModel;

            BindingContext = this._bsp4bstViewModel;
			InitializeComponent ();

            xLabelCompanySummary.TextColor = SharedResources.color_tint;
            xLabelCompanySummaryLine2.TextColor = SharedResources.color_tint;

            xLabelContactSummary.TextColor = SharedResources.color_tint;
            xLabelContactSummaryLine2.TextColor = SharedResources.color_tint;

            xLabelRecipeSummary.TextColor = SharedResources.color_tint;

            xLabelDeclarationErrorsOnMenu.TextColor = SharedResources.color_tint;
            updateDeclarationErrorsOnMenuLabel(sellyapp.PresentationModel.BSP4MNCDeclarationErrorsOnMenu);
        }

        /// <summary>
        /// Dispose can be called more than once. The flag is set before OnDisposing runs, so the
        /// pane counts as disposed even if teardown throws. Any exception goes to the app's handler
        /// and is not rethrown.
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
            catch (System.Exception e)
            {
                sellyapp.handleException(e);
            }
        }

        /// <summary>
        /// Forwards the company tap to the listener. A null listener is allowed and simply ignores
        /// the tap.
        /// </summary>
        private void OnControlledCompanyClicked(object sender, EventArgs args)
        {
            if (disposedYet)
            {
                return;
            }
            if (listener != null)
            {
                listener.OnControlledCompanyClicked();
            }
        }

        private void OnControlledRecipeClicked(object sender, EventArgs args)
        {
            if (disposedYet)
            {
                return;
            }
            if (listener != null)
            {
                listener.OnControlledRecipeClicked();
            }
        }

        private void OnDeclarationErrorsOnMenuClicked(object sender, EventArgs args)
        {
            if (disposedYet)
            {
                return;
            }
            if (listener != null)
            {
                listener.OnDeclarationErrorsOnMenuClicked();
            }
        }

        /// <summary>
        /// Teardown only detaches the content view; a pane whose Content is already null is left
        /// alone.
        /// </summary>
        private void OnDisposing()
        {
            if (Content == null)
            {
                return;
            }

            Content = null;
        }

        /// <summary>
        /// Last checksums that were drawn, one per table group. The initial string differs from the
        /// argument unless a caller passes that same string, so the first updateProtocol call
        /// normally rebuilds every table.
        /// </summary>
        private string _allergensCRC = "xxx";
        private string _manualCRC = "xxx";
        private string _additivesCRC = "xxx";
        private string _reportCRC = "xxx";
        /// <summary>
        /// Refreshes the text summaries from preferences on every call, and rebuilds each table
        /// only when its checksum changed. The stored checksums are assigned only after all
        /// rebuilds, because each update method compares the old value with the new one; assigning
        /// earlier would make every comparison match and skip the redraw. The submit button state
        /// is computed last.
        /// </summary>
        public void updateProtocol(bool protocolstarted, bool protocolcompleted,
                                    BrarivanArticleDetail prdxdetail, string allergensCRC,
                                    BrarivanArticleDetail manualdetail, string manualCRC,
                                    Hashtable<BigDecimal, J2CVector<Additive>> grp2AdditiveHash, J2CList<BSP4MNC> grpList, string additivesCRC,
                                    string reportCRC, bool updateDeclarationErrorsOnMenu)
        {
            if (disposedYet)
            {
                return;
            }

            // These company preferences are read fresh on each call, so edits made elsewhere show
            // up on the next update.
            string name = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.name");
            string street = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.street");
            string zip = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.zip");
            string city = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.city");
            string zipCity = FoodAppUtils.makeLabel(zip, " ", city);
            // Second line is built from street, then zip and city; for example, street "Main 1",
            // zip "100" and city "Town" are joined with ", " and " ".
            string streetZipCity = FoodAppUtils.makeLabel(street, ", ", zipCity);
            xLabelCompanySummary.Text = name;
            xLabelCompanySummaryLine2.Text = streetZipCity;
            // The second line is hidden when empty, so no blank row remains under the name.
            xLabelCompanySummaryLine2.IsVisible = !TextUtils.isEmpty(streetZipCity);
            // Only when both name and address are empty is the "not set" text shown in place of
            // the name.
            if (TextUtils.isEmpty(name) && TextUtils.isEmpty(streetZipCity))
            {
                xLabelCompanySummary.Text = sellyapp.Resources.getString("bsp4mnc_controlled_company_not_set");
            }

            string fn = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.ap.fn");
            string ln = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.ap.ln");
            string tel = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.ap.tel");
            string email = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.ap.email");
            // The contact line puts email first, then the localized telephone label, then the
            // number.
            string telEmail = FoodAppUtils.makeLabel(email, ", " + sellyapp.Resources.getString("bsp4mnc_controlled_company_ap_tel_lbl") + ": ", tel);
            string fnln = FoodAppUtils.makeLabel(fn, " ", ln);
            xLabelContactSummary.Text = fnln;
            xLabelContactSummaryLine2.Text = telEmail;
            xLabelContactSummaryLine2.IsVisible = !TextUtils.isEmpty(telEmail);
            // Same fallback as for the company: the "not set" text appears only when both the name
            // and the contact line are empty.
            if(TextUtils.isEmpty(fnln) && TextUtils.isEmpty(telEmail))
            {
                xLabelContactSummary.Text = sellyapp.Resources.getString("bsp4mnc_controlled_contact_not_set");
            }

            xLabelRecipeSummary.Text = sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.meal.name");
            if(TextUtils.isEmpty(xLabelRecipeSummary.Text))
            {
                xLabelRecipeSummary.Text = sellyapp.Resources.getString("bsp4mnc_controlled_recipe_not_set");
            }

            // The caller decides whether the declaration-errors label is rebuilt on this call.
            if(updateDeclarationErrorsOnMenu)
            {
                updateDeclarationErrorsOnMenuLabel(sellyapp.PresentationModel.BSP4MNCDeclarationErrorsOnMenu);
            }

            // The two allergen tables track separate checksums, so one can redraw while the other
            // stays as it is.
            updateAllergensTable(xPageAllergensPRDXGrid, prdxdetail, _allergensCRC, allergensCRC);
            updateAllergensTable(xPageAllergensManualGrid, manualdetail, _manualCRC, manualCRC);

            // Both additive grids compare against the same stored checksum, so they always rebuild
            // together; both calls must come before _additivesCRC is overwritten.
            updateAdditivesTable(xPageAdditivesGrid, grp2AdditiveHash, grpList, _additivesCRC, additivesCRC);
            updateAdditivesLegendTable(xPageAdditivesLegendGrid, grp2AdditiveHash, grpList, _additivesCRC, additivesCRC);

            updateHistoryReport(xPageHistoryReportGrid, _reportCRC, reportCRC);

            _allergensCRC = allergensCRC;
            _manualCRC = manualCRC;
            _additivesCRC = additivesCRC;
            _reportCRC = reportCRC;

            // Submit is possible only for a started, not yet completed protocol with at least one
            // entry in the search list, and with a recipe name, company name and contact email
            // set. Those three preferences are read again here rather than reusing the locals
            // above.
            xBtnSubmitTestProtocol.IsEnabled = protocolstarted &&
                                                !protocolcompleted &&
                                                sellyapp.PresentationModel.BSP4FISearchModel.List.Count > 0 &&
                                                !TextUtils.isEmpty(sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.meal.name")) &&
                                                !TextUtils.isEmpty(sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.name")) &&
                                                !TextUtils.isEmpty(sellyapp.getPreference("i.foodapp.bsp4mnc.controlled.company.ap.email"));
        }

        /// <summary>
        /// Builds one line from up to three parts joined by "; ": the trimmed remark, the
        /// complained attribute names in parentheses and the checked allergen short names in
        /// parentheses. For example, remark "R", attributes 1 and 3, and allergens A and G give "R;
        /// (N, D); (A, G)", where N and D stand for the localized attribute strings. A null item,
        /// or one where all three parts are empty, shows the "none" text.
        /// </summary>
        private void updateDeclarationErrorsOnMenuLabel(BSP4MNC absp4mnc)
        {
            if (absp4mnc != null)
            {
                StringBuilder sbmessages = new StringBuilder();
                if (!TextUtils.isEmpty(absp4mnc.ComplainRemark))
                {
                    sbmessages.Append(absp4mnc.ComplainRemark.Trim());
                }

                StringBuilder sbattributes = new StringBuilder();
                // Attribute indices 1 to 3 map to the nutrients, allergens and additives strings
                // in that order.
                for (int i = 1; i <= 3; i++)
                {
                    if (absp4mnc.hasAttributeBeenComplained(i))
                    {
                        string s = null;
                        switch (i)
                        {
                            case 1:
                                s = sellyapp.Resources.getString("action_menu_plb_ins_complain_nutrients_chkbox");
                                break;
                            case 2:
                                s = sellyapp.Resources.getString("action_menu_plb_ins_complain_allergens_chkbox");
                                break;
                            case 3:
                                s = sellyapp.Resources.getString("action_menu_plb_ins_complain_additives_chkbox");
                                break;
                        }
                        // A null resource string is skipped, so no stray separator is added.
                        if (s != null)
                        {
                            if (sbattributes.Length > 0)
                            {
                                sbattributes.Append(", ");
                            }
                            sbattributes.Append(s);
                        }
                    }
                }
                if (sbattributes.Length > 0)
                {
                    if (sbmessages.Length > 0)
                    {
                        sbmessages.Append("; ");
                    }
                    sbmessages.Append("(");
                    sbmessages.Append(sbattributes.ToString());
                    sbmessages.Append(")");
                }

                if (absp4mnc.PrdxComplainedAllergens != null)
                {
                    StringBuilder sballergens = new StringBuilder();
                    foreach (PRDAttribute attr in absp4mnc.PrdxComplainedAllergens.Allergens)
                    {
                        if (attr != null)
                        {
                            // Entries are cast directly, so the allergen list must hold only
                            // Allergen instances. Only checked ones are listed.
                            Allergen allergen = (Allergen)attr;
                            if (allergen.Checked)
                            {
                                if(sballergens.Length > 0)
                                {
                                    sballergens.Append(", ");
                                }
                                sballergens.Append(allergen.shortName);
                            }
                        }
                    }
                    if (sballergens.Length > 0)
                    {
                        if (sbmessages.Length > 0)
                        {
                            sbmessages.Append("; ");
                        }
                        sbmessages.Append("(");
                        sbmessages.Append(sballergens.ToString());
                        sbmessages.Append(")");
                    }
                }

                if (sbmessages.Length > 0)
                {
                    xLabelDeclarationErrorsOnMenu.Text = sbmessages.ToString();
                    return;
                }
            }
            xLabelDeclarationErrorsOnMenu.Text = sellyapp.Resources.getString("bsp4mnc_controlled_recipe_declaration_errors_none_lbl");
        }

        /// <summary>
        /// Rebuilds the history grid from the presentation model's report, not from a parameter. A
        /// null stored checksum always forces a rebuild. The counter ist is the next free row index
        /// and must move forward with every RowDefinition added.
        /// </summary>
        private void updateHistoryReport(Grid grid, string istCRC, string sollCRC)
        {
            if (istCRC != null && istCRC.Equals(sollCRC))
            {
                return;
            }

            grid.Children.Clear();
            grid.RowDefinitions.Clear();

            int ist = 0;

            // With entries, the rows run as follows: row 0 is a 20-unit spacer, row 1 is the
            // header spanning columns 0 to 2, row 2 is a 5-unit spacer, then each entry gets a
            // star-height row followed by a 5-unit spacer. Two entries therefore use rows 0 to 6.
            J2CList<IfBSP4MNCReportEntry> entries = sellyapp.PresentationModel.BSP4MNCReport;
            if (entries.Count > 0)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20.0, GridUnitType.Absolute) });
                ++ist;

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) });
                grid.Children.Add(new SemiSmallLabel
                {
                    Text = sellyapp.Resources.getString("fi_mnc_protocol_history_header"),
                    MaxLines = 1,
                    VerticalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Color.Gray
                }, 0, 3, ist, ist + 1);
                ++ist;

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5.0, GridUnitType.Absolute) });
                ++ist;
            }

            // Null entries are skipped without using a row, so no empty gap appears.
            foreach(IfBSP4MNCReportEntry entry in entries)
            {
                if(entry == null)
                {
                    continue;
                }

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) });
                grid.Children.Add(new SemiSmallLabel
                {
                    Text = entry.When.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo.ShortTimePattern),
                    MaxLines = 1,
                    VerticalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Color.Black
                }, 0, ist);
                // The message sits in column 2 and may wrap to three lines before it is truncated.
                grid.Children.Add(new SemiSmallLabel
                {
                    Text = entry.Message,
                    MaxLines = 3,
                    VerticalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Color.Black
                }, 2, ist);
                ++ist;

                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5.0, GridUnitType.Absolute) });
                ++ist;
            }
        }

        /// <summary>
        /// Rebuilds one allergen table from detail.PRD0.Allergens, so detail must not be null. Each
        /// row gets a background label spanning columns 0 to 4 and tinted by row parity: odd rows
        /// are transparent and even rows gray. Because the header lands on row 1, the first
        /// allergen row (row 2) is gray.
        /// </summary>
        private void updateAllergensTable(Grid grid, BrarivanArticleDetail detail, string istCRC, string sollCRC)
        {
            if (istCRC != null && istCRC.Equals(sollCRC))
            {
                return;
            }

            grid.Children.Clear();
            grid.RowDefinitions.Clear();

            int ist = 0;

            // The spacer and the header with the detail's title are added only when there is at
            // least one allergen, so an empty list leaves the grid blank.
            if (detail.PRD0.Allergens.Count > 0)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20.0, GridUnitType.Absolute) });
                ++ist;

                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.Children.Add(new SemiSmallLabel {
                                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                                    BackgroundColor = ((ist % 2) == 1) ? Color.Transparent : Color.FromHex("#FFE0E0E0")
                                                }, 0, 5, ist, ist + 1);
                grid.Children.Add(new Label {
                                                    Text = detail.header,
                                                    FontSize = BrarivanFontSizes.Small,
                                                    FontAttributes = FontAttributes.Bold,
                                                    TextColor = Color.Gray,
                                                    VerticalTextAlignment = TextAlignment.Center,
                                                    LineBreakMode = LineBreakMode.TailTruncation
                                                }, 1, 4, ist, ist + 1);

                ++ist;
            }

            // Null attributes are skipped before ist advances, which keeps the striping
            // continuous.
            foreach (PRDAttribute attr in detail.PRD0.Allergens)
            {
                if (attr != null)
                {
                    Allergen allergen = attr as Allergen;

                    grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    grid.Children.Add(new SemiSmallLabel
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = ((ist % 2) == 1) ? Color.Transparent : Color.FromHex("#FFE0E0E0")
                    }, 0, 5, ist, ist + 1);
                    grid.Children.Add(new SemiSmallLabel
                    {
                        Text = allergen.shortName,
                        MaxLines = 1,
                        FontSize = BrarivanFontSizes.Small,
                        VerticalTextAlignment = TextAlignment.Center,
                        LineBreakMode = LineBreakMode.TailTruncation
                    }, 
                    1, ist);

                    // The "yes" cell in column 3 appears only for flag 0; any other flag leaves
                    // that cell empty.
                    if (allergen.flag == 0)
                    {
                        grid.Children.Add(new SemiSmallLabel
                        {
                            Text = sellyapp.Resources.getString("yes"),
                            MaxLines = 1,
                            FontSize = BrarivanFontSizes.Small,
                            VerticalTextAlignment = TextAlignment.Center
                        }, 3, ist);
                    }

                    ++ist;
                }
            }
        }

        /// <summary>
        /// Rebuilds the additive table with one striped row per non-null group: the group name in
        /// column 1 and its additives, right-aligned, in column 3. The group's additive list is
        /// looked up by quickOrderGrpId, so the map must hold a list for every group in grpList.
        /// </summary>
        private void updateAdditivesTable(Grid grid, 
                                            Hashtable<BigDecimal, J2CVector<Additive>> grp2AdditiveHash, J2CList<BSP4MNC> grpList,
                                            string istCRC, string sollCRC)
        {
            if (istCRC != null && istCRC.Equals(sollCRC))
            {
                return;
            }

            grid.Children.Clear();
            grid.RowDefinitions.Clear();

            int ist = 0;

            if (grpList.Count > 0)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20.0, GridUnitType.Absolute) });
                ++ist;

                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.Children.Add(new SemiSmallLabel
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = ((ist % 2) == 1) ? Color.Transparent : Color.FromHex("#FFE0E0E0")
                }, 0, 5, ist, ist + 1);
                grid.Children.Add(new Label {
                                                Text = sellyapp.Resources.getString("foodinspection_additives_prdx_header"),
                                                FontSize = BrarivanFontSizes.Small,
                                                FontAttributes = FontAttributes.Bold,
                                                TextColor = Color.Gray,
                                                VerticalTextAlignment = TextAlignment.Center,
                                                LineBreakMode = LineBreakMode.TailTruncation
                                            }, 1, 4, ist, ist + 1);

                ++ist;
            }

            foreach (BSP4MNC grp in grpList)
            {
                if (grp != null)
                {
                    grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    grid.Children.Add(new SemiSmallLabel
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BackgroundColor = ((ist % 2) == 1) ? Color.Transparent : Color.FromHex("#FFE0E0E0")
                    }, 0, 5, ist, ist + 1);
                    grid.Children.Add(new SemiSmallLabel
                    {
                        Text = grp.quickOrderGrpName,
                        MaxLines = 1,
                        FontSize = BrarivanFontSizes.Small,
                        VerticalTextAlignment = TextAlignment.Center,
                        LineBreakMode = LineBreakMode.TailTruncation
                    }, 1, ist);
                    grid.Children.Add(new SemiSmallLabel
                    {
                        Text = getAdditives4Group4Display(grp2AdditiveHash[grp.quickOrderGrpId]),
                        FontSize = BrarivanFontSizes.Small,
                        VerticalTextAlignment = TextAlignment.Center,
                        HorizontalTextAlignment = TextAlignment.End
                    }, 3, ist);

                    ++ist;
                }
            }
        }

        /// <summary>
        /// Draws a 10-unit spacer and one auto-height row. That row holds a background spanning
        /// columns 0 to 2 and the word-wrapped legend in column 1. It is drawn only when there is
        /// at least one group, even if the legend text turns out empty.
        /// </summary>
        private void updateAdditivesLegendTable(Grid grid,
                                                Hashtable<BigDecimal, J2CVector<Additive>> grp2AdditiveHash, J2CList<BSP4MNC> grpList,
                                                string istCRC, string sollCRC)
        {
            if (istCRC != null && istCRC.Equals(sollCRC))
            {
                return;
            }

            grid.Children.Clear();
            grid.RowDefinitions.Clear();

            int ist = 0;

            if (grpList.Count > 0)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10.0, GridUnitType.Absolute) });
                ++ist;

                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.Children.Add(new SemiSmallLabel
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = ((ist % 2) == 1) ? Color.Transparent : Color.FromHex("#FFE0E0E0")
                }, 0, 3, ist, ist + 1);
                grid.Children.Add(new SemiSmallLabel
                {
                    Text = getAdditives4Legend4Display(grp2AdditiveHash, grpList),
                    FontSize = BrarivanFontSizes.Small,
                    TextColor = Color.Gray,
                    LineBreakMode = LineBreakMode.WordWrap
                }, 1, 2, ist, ist + 1);

                ++ist;
            }
        }

        /// <summary>
        /// Collects the additives of all groups into one list without duplicates, using whatever
        /// equality Contains applies, and skips any without a short code. The list is kept sorted
        /// by iKrzl through insertion before the first element with a strictly greater key, so
        /// equal keys keep the order they were first seen in. For example, keys met in the order 3,
        /// 1, 2 build [3], then [1, 3], then [1, 2, 3]. The output pairs each short code and name,
        /// joined by ", ".
        /// </summary>
        private string getAdditives4Legend4Display(Hashtable<BigDecimal, J2CVector<Additive>> grp2AdditiveHash, J2CList<BSP4MNC> grpList)
        {
            StringBuilder sb = new StringBuilder();

            J2CVector<Additive> all = new J2CVector<Additive>();
            foreach(BSP4MNC grp in grpList)
            {
                foreach (Additive additive in grp2AdditiveHash[grp.quickOrderGrpId])
                {
                    if (string.IsNullOrWhiteSpace(additive.additiveShort) ||
                        all.Contains(additive))
                    {
                        continue;
                    }
                    int insertArrayAt = -1;
                    foreach (Additive all2 in all)
                    {
                        if (all2.iKrzl > additive.iKrzl)
                        {
                            insertArrayAt = all.IndexOf(all2);
                            break;
                        }
                    }
                    // No larger key was found, so the additive goes at the end.
                    if (insertArrayAt < 0)
                    {
                        all.add(additive);
                    }
                    else
                    {
                        all.Insert(insertArrayAt, additive);
                    }
                }
            }

            foreach (Additive all2 in all)
            {
                if(sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(all2.additiveShort);
                sb.Append(" ");
                sb.Append(all2.additiveName);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins one group's additives with ", " in list order, without removing duplicates. The
        /// short code is used, or the name when the code is blank.
        /// </summary>
        private string getAdditives4Group4Display(J2CVector<Additive> additives)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Additive additive in additives)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(string.IsNullOrWhiteSpace(additive.additiveShort) ? additive.additiveName : additive.additiveShort);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The dialog returns true only for the OK button, and cancelling stops here. The work is
        /// then scheduled through invokeLater rather than done inline. The pane may be disposed
        /// while the dialog is open, so the runnable checks the flag again.
        /// </summary>
        private async void OnSubmitClicked(object sender, EventArgs args)
        {
            if (disposedYet)
            {
                return;
            }
            if (!await Application.Current.MainPage.DisplayAlert(sellyapp.Resources.getString("action_mnc_submit_test_protocol_now_question"),
                                                sellyapp.Resources.getString("action_mnc_submit_test_protocol_now_description"),
                                                sellyapp.Resources.getString("ok"), sellyapp.Resources.getString("action_cancel")))
            {
                return;
            }

            sellyapp.invokeLater(new SubmitProtocolNowRunnableGUI(this));
        }

        /// <summary>
        /// Deferred call to OnSubmitProtocolNow. It keeps a reference to the pane so it can read
        /// its disposed flag and listener when it runs.
        /// </summary>
        private sealed class SubmitProtocolNowRunnableGUI : Runnable
        {
            private readonly BSP2MNCNavigationPane3 _outer;

            public SubmitProtocolNowRunnableGUI(BSP2MNCNavigationPane3 outer)
            {
                _outer = outer;
            }

            public void run()
            {
                if (_outer.disposedYet)
                {
                    return;
                }
                if (_outer.listener != null)
                {
                    _outer.listener.OnSubmitProtocolNow();
                }
            }
        }
    }
}
