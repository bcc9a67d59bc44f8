/*
 * Drives a results pane for a list of food-inspection items and the test protocol (report) kept
 * alongside it. CreateResultTransaction builds the transaction whose list and detail models the
 * pane shows, and CreateNavigationFragment adds a navigation pane that displays allergens,
 * additives and the report. Scans, searches, list actions, dialog callbacks and property-change
 * relays all end in refreshTestProtocolDetails, which edits the shared
 * PresentationModel.BSP4MNCReport and pushes a summary to the navigation pane. bsp4MNCFICount
 * holds the list size taken before a search task starts, so that OnAppearing can tell whether the
 * list changed while the pane was hidden.
 */
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.transactions;
using System;
using System.Linq;
using Xamarin.Forms;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.j2pcl.math;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.android;
using calletia.shared;
using com.biz.brarivan.app.common;
using calletia.ios;
using com.biz.brarivan.itf;
using System.ComponentModel;
using System.Text;
namespace calletia.forms
{
	/// <summary>
	/// Bsp4 mnc result pane.
	/// </summary>
public class BrarivanArticleTypedResultPaneBSP4MNC : BrarivanArticleTypedResultPane<MNC, LIF, BSP4MNC>, BSP2MNCNavigationPane3.ContentViewListener, IScanHandler, IMNCManualEditHandler, IMNCAddressHandler, IMNCRecipeHandler, IMNCProtocolCompletedHandler {
    /// <summary>
    /// Kept with its concrete type so Selected and Scroll2Bean can be set directly; it is assigned
    /// only in CreateResultListView and set to null in OnDisposing.
    /// </summary>
    private NativeListView2BSP4MNC nativeListView2BSP;
    /// <summary>
    /// Created lazily in CreateNavigationFragment. refreshTestProtocolDetails skips the protocol
    /// update while it is still null.
    /// </summary>
    private BSP2MNCNavigationPane3 bsp2MNCNavigationPane3;
    /// <summary>
    /// Holds the view-details transaction built in CreateResultTransaction; each allergen detail
    /// passed to the navigation pane is built with it.
    /// </summary>
    private IBrarivanDataBeanContext _dataBeanContext;
    /// <summary>
    /// Bean read from the "page.navigate.activity.bean" extra of the launching intent.
    /// </summary>
    private MNC intentedMNC;
    /// <summary>
    /// Null until the first snapshot. Each snapshot holds the list count taken just before a search
    /// task starts or after a manual edit, and OnAppearing compares the current count against it.
    /// </summary>
    private int? bsp4MNCFICount;

    /// <summary>
    /// The two strings in the array are the extra list actions that OnListActionCommand matches by
    /// their resource text.
    /// </summary>
    public BrarivanArticleTypedResultPaneBSP4MNC(ContentPage parent, android.content.Intent intent) : base(parent, intent, ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_wst_add_x_2_fi_list"), true, true, true, true, false, new string[] {
      ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_add_bsp4mnc_manually"), ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_list_clear")
    }, true, true, true) {
      intentedMNC = (MNC) intent.getParcelableExtra("page.navigate.activity.bean");
    }

    /// <summary>
    /// Builds the navigation pane only once and returns the same instance on later calls. Its first
    /// refresh passes false for check4Completed, so an existing report is shown as it is, without
    /// being reopened.
    /// </summary>
    public override calletia.shared.IContentFragment CreateNavigationFragment() {
        if (bsp2MNCNavigationPane3 != null)
            return (calletia.shared.IContentFragment) bsp2MNCNavigationPane3;
        bsp2MNCNavigationPane3 = new BSP2MNCNavigationPane3((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction, (BSP2MNCNavigationPane3.ContentViewListener) this);
        try 
		{
            refreshTestProtocolDetails(false, false);
        }
        catch (Exception ex) 
		{
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
        return (calletia.shared.IContentFragment) bsp2MNCNavigationPane3;
    }

    /// <summary>
    /// Keeps the created view in nativeListView2BSP as well as returning it to the base class.
    /// </summary>
    protected override NativeListView2 CreateResultListView() {
        return (NativeListView2) (nativeListView2BSP = new NativeListView2BSP4MNC());
    }

    /// <summary>
    /// Returns null when either the list transaction or its view-details transaction has no
    /// FilteredModel. In that case no PropertyChanged handler is attached, but the out parameter
    /// and _dataBeanContext are already set.
    /// </summary>
    protected override WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC> CreateResultTransaction(out WST7ViewDetails2Transaction<BSP4MNC, MNC> details) {
        BSP4MNCDetails4FITransaction details4FitTransaction = new BSP4MNCDetails4FITransaction(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.getFoodApp().PresentationModel.MNCSearchModel.Selected, (Type) null, (string) null);
        details = details4FitTransaction.getViewDetailsTransaction();
        _dataBeanContext = (IBrarivanDataBeanContext) details;
        if (((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>)  details4FitTransaction).FilteredModel == null || details4FitTransaction.getViewDetailsTransaction().FilteredModel == null)
            return (WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) null;
        ((WST7ViewDetails2Transaction<BSP4MNC, MNC>) details4FitTransaction.getViewDetailsTransaction()).PropertyChanged += new PropertyChangedEventHandler(observedBrarivanArticle_PropertyChanged);
        return (WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) details4FitTransaction;
    }

    /// <summary>
    /// Unsubscribes before base.OnDisposing runs, while BrarivanArticleListTransaction can still be
    /// reached.
    /// </summary>
    protected override void OnDisposing() {
        ((WST7ViewDetails2Transaction<BSP4MNC, MNC>) ((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).getViewDetailsTransaction()).PropertyChanged -= new PropertyChangedEventHandler(observedBrarivanArticle_PropertyChanged);
        nativeListView2BSP = (NativeListView2BSP4MNC) null;
        base.OnDisposing();
    }

    /// <summary>
    /// A scanned barcode starts a search with extendedsearch set to true. Without that flag,
    /// doPerformSearch would return at once.
    /// </summary>
    public void OnScanResult(string barcode) {
        try {
            if (disposedYet)
                return;
            doPerformSearch(barcode, true);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Any search without extendedsearch does nothing. Otherwise the WST4MNC search model is
    /// emptied, the transaction search runs, and the WST4MNC activity is started if it exists.
    /// </summary>
    public override void doPerformSearch(string searchtext, bool extendedsearch) {
        try {
            if (disposedYet || !extendedsearch)
                return;
            // Saves the observer flag so the finally block can restore it after clear has run with
            // notifications turned off.
            bool boolHandleTheEvents = DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.NotifyObservers;
            try {
                DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.NotifyObservers = false;
                DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.clear(DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.Parent);
            }
            catch (Exception ex) {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
            finally {
                // Restored even when clear throws. A single notifyDataHasChanged then reports the
                // cleared state once, and not once for each item removed.
                DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.NotifyObservers = boolHandleTheEvents;
                DefaultXamarinActivity.getFoodApp().PresentationModel.WST4MNCSearchModel.notifyDataHasChanged();
            }
            toggleProgress4ExtendedSearch(true, false, false);
            ((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).doPerformSearch(searchtext, true, 18);
            ICalleTiaActivity activity = DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.WST4MNC.ToString());
            if (activity != null) {
                // This count is taken before the task starts. If the task changes the list, for
                // example from 3 items to 4, OnAppearing sees the difference and reselects.
                bsp4MNCFICount = new int?(((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSearchModel.Count);
                nativeListView2BSP.Selected = (BSP4MNC) null;
                activity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, (BrarivanDataBeanIf) null, (android.content.Intent) null);
            }
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// The base class gets the first chance to handle an action. Returns false only when neither of
    /// the two actions from the constructor matches.
    /// </summary>
    public override bool OnListActionCommand(string action) {
        if (base.OnListActionCommand(action))
            return true;
        if (((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_list_clear").Equals(action)) {
            action_bsp4mnc_remove();
            return true;
        }
        if (!((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_add_bsp4mnc_manually").Equals(action))
            return false;
        createManualIngredient(true);
        return true;
    }

    /// <summary>
    /// Runs as async void, so the caller does not wait for it. Answering cancel in the confirmation
    /// dialog leaves the list and the report untouched.
    /// </summary>
    private async void action_bsp4mnc_remove() {
        if (disposedYet)
            return;
        if (!await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_list_clear"), ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_list_clear_warning"), ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_list_clear_btntxt"), ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_cancel")))
            return;
        try {
            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4FISearchModel.clear();
            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4FISearchModel.notifyDataHasChanged();
            // Completed is cleared (unknown) before the refresh so that
            // refreshTestProtocolDetails(true, ...) reopens the protocol and writes a new start
            // marker into the emptied report; it is set to true afterwards.
            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReportCompleted = new bool?();
            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.clear();
            // Dropping the stored bean makes the next OnDeclarationErrorsOnMenuClicked create a
            // new one.
            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCDeclarationErrorsOnMenu = (BSP4MNC) null;
            refreshTestProtocolDetails(true, true);
            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReportCompleted = new bool?(true);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    protected override void OnViewDidLoad() {
        base.OnViewDidLoad();
    }

    /// <summary>
    /// Reselects only when a count snapshot exists and the list size has changed since then. The
    /// result of that check also decides whether the report is reopened.
    /// </summary>
    public override void OnAppearing() {
        base.OnAppearing();
        if (disposedYet)
            return;
        try {
            // Example: a snapshot of 3 with a current count of 4 gives true. With no snapshot, as
            // on the first appearance, it gives false.
            bool boolReselected = this.bsp4MNCFICount.HasValue && ((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSearchModel.Count != this.bsp4MNCFICount.Value;
            // The snapshot is refreshed on every appearance, so a later return to the pane
            // compares against this count.
            this.bsp4MNCFICount = new int?(((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSearchModel.Count);
            if (boolReselected) {
                // Both values are cleared first, so nothing stays selected when the transaction
                // has no selected item.
                this.nativeListView2BSP.Scroll2Bean = (BSP4MNC) null;
                this.nativeListView2BSP.Selected = (BSP4MNC) null;
                if (((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSelected != null) {
                    this.nativeListView2BSP.Scroll2Bean = ((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSelected;
                    this.nativeListView2BSP.Selected = ((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSelected;
                }
            }
            refreshBrarivanArticleDetails();
            refreshTestProtocolDetails(boolReselected, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Recomputes the allergen and additive summaries from the transaction. It can reopen the
    /// report and removes stale entries from it, then passes everything to the navigation pane.
    /// Exceptions are handled here, so callers wrapping the call in try blocks never see them.
    /// </summary>
    private void refreshTestProtocolDetails(bool check4Completed, bool updateDeclarationErrorsOnMenu) {
        try {
            PRD prdAllergenMCN;
            PRD prdAllergenManual;
            string allergenMessage;
            string manualAllergenMessage;
            StringBuilder stringBuilder = new StringBuilder();
            ((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).refreshAllergensList(out prdAllergenMCN, out allergenMessage, out prdAllergenManual, out manualAllergenMessage);
            Hashtable<BigDecimal, J2CVector<PRD.Additive>> addditiveList;
            J2CList<BSP4MNC> additiveBSPList;
            string concatenatedAdditiveErrorsMessage;
            ((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).refreshAdditivesList((MNC) null, out addditiveList, out additiveBSPList, out concatenatedAdditiveErrorsMessage);
            // With check4Completed, a report whose Completed flag is null or true is reopened: the
            // flag becomes false and the completion marker is removed with every entry after it. A
            // flag that is already false leaves the report as it is.
            if (check4Completed) {
                bool? bspxReportCompleted = DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReportCompleted;
                if (!bspxReportCompleted.HasValue || bspxReportCompleted.Value) {
                    DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReportCompleted = new bool?(false);
                    // Searches forward and stops at the first ReportCompleted entry.
                    int completedIndex = -1;
                    for (int index = 0; index < DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.Count; ++index) {
                        IfBSP4MNCReportEntry ifBSP4MncReportEntry = DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport[index];
                        if (ifBSP4MncReportEntry != null && ifBSP4MncReportEntry.EntryType == BSP4MNCReportEntryType.ReportCompleted) {
                            completedIndex = index;
                            break;
                        }
                    }
                    // Deletes from the end down to completedIndex, so earlier indices stay valid.
                    // Example: with 5 entries and the marker at index 2, indices 4, 3 and 2 are
                    // removed, and 0 and 1 are kept.
                    if (completedIndex >= 0) {
                        for (int index = DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.Count - 1; index >= completedIndex; --index)
                            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.RemoveAt(index);
                    }
                    // After that cut, a start marker is added only when none is left, so reopening
                    // never adds a second one.
                    int startedIndex = -1;
                    for (int index = DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.Count - 1; index >= 0; --index) {
                        IfBSP4MNCReportEntry ifBSP4MncReportEntry = DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport[index];
                        if (ifBSP4MncReportEntry != null && ifBSP4MncReportEntry.EntryType == BSP4MNCReportEntryType.ReportStarted) {
                            startedIndex = index;
                            break;
                        }
                    }
                    if (startedIndex < 0) {
                        string startedMessage = ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("bsp4mnc_test_protocol_started_log");
                        DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.Add((IfBSP4MNCReportEntry) new BSP4MNCReportStartedMessage(startedMessage));
                    }
                }
            }
            // Walks backward so that RemoveAt at the current index does not shift entries that
            // have not been visited yet.
            bool protocolCompleted = false;
            bool protocolStarted = false;
            for (int index = DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.Count - 1; index >= 0; --index) {
                IfBSP4MNCReportEntry ifBSP4MncReportEntry = DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport[index];
                if (ifBSP4MncReportEntry != null) {
                    if (stringBuilder.Length > 0)
                        stringBuilder.Append(";");
                    // Joins the Ticks of each entry with ";" in reverse index order. Example:
                    // entries A and B at indices 0 and 1 give "B;A".
                    stringBuilder.Append(ifBSP4MncReportEntry.When.Ticks.ToString());
                    protocolCompleted |= ifBSP4MncReportEntry.EntryType == BSP4MNCReportEntryType.ReportCompleted;
                    protocolStarted |= ifBSP4MncReportEntry.EntryType == BSP4MNCReportEntryType.ReportStarted;
                    // Removes entries whose bean is no longer in BSP4FISearchModel, such as items
                    // taken off the list. Entries with no bean are always kept.
                    if (ifBSP4MncReportEntry.Bean != null && DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4FISearchModel.getItem(ifBSP4MncReportEntry.Bean) == null)
                        DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.RemoveAt(index);
                }
            }
            string jsonEncodedReport = stringBuilder.ToString();
            // The last flag tells the navigation pane whether to update the declaration-errors
            // state. Only action_bsp4mnc_remove and OnReportComplain can pass true.
            if (bsp2MNCNavigationPane3 != null)
                bsp2MNCNavigationPane3.updateProtocol(protocolStarted, protocolCompleted, new BrarivanArticleDetail(_dataBeanContext)
                {
                    prdxtype = PRDXDetails.XBSP4MNC,
                    PRD0 = prdAllergenMCN,
                    ColSpan = 1,
                    RowSpan = 1,
                    header = ((android.content.Context)DefaultXamarinActivity.getFoodApp()).Resources.getString("foodinspection_allergens_prdx_header")
                }, allergenMessage, new BrarivanArticleDetail(_dataBeanContext)
                {
                    prdxtype = PRDXDetails.XBSP4MNC,
                    PRD0 = prdAllergenManual,
                    ColSpan = 1,
                    RowSpan = 1,
                    header = ((android.content.Context)DefaultXamarinActivity.getFoodApp()).Resources.getString("foodinspection_allergens_manual_header")
                }, manualAllergenMessage, addditiveList, additiveBSPList, concatenatedAdditiveErrorsMessage, jsonEncodedReport, updateDeclarationErrorsOnMenu);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Reacts to marker strings among the changed property names. A single notification can start
    /// several of the actions below.
    /// </summary>
    public override void relayedDataSetChanged(string[] propertynames) {
        try {
            base.relayedDataSetChanged(propertynames);
            if (propertynames == null || disposedYet)
                return;
            bool selectedArticleChanged = propertynames.Contains("ObservedBrarivanArticleSelected");
            bool boolControlledAllergenMNCChanged = propertynames.Contains("onNotifyPRDXChanged");
            bool boolControlledProtocolRequested = propertynames.Contains("onNotifyPLBComplainDialog");
            bool boolControlledProtocolChanged = propertynames.Contains("onNotifyPLBChanged");
            // Refreshes details only for a selected bean with a negative id.
            // createManualIngredient gives its beans the negated value of nextUniqueID.
            if (selectedArticleChanged && ((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSelected != null && ((BSP) ((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSelected).id.longValue() < 0L)
                refreshBrarivanArticleDetails();
            // The report is reopened only for a protocol change. An allergen change refreshes the
            // display without touching the Completed flag.
            if (boolControlledAllergenMNCChanged || boolControlledProtocolChanged)
                refreshTestProtocolDetails(boolControlledProtocolChanged, false);
            if (boolControlledProtocolRequested && ((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSelected != null)
                ShowMNCEditManualDialog(((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSelected, MNCEditManualDialogType.MNCComplainBSP4MNCPane, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Ignores its parameters. It takes the same count snapshot and clears the selection the same
    /// way as the end of doPerformSearch, then starts the WST4MNC task.
    /// </summary>
    protected override void action_wst_search(WST7FISearch fisearch, string token) {
        if (disposedYet)
            return;
        try {
            ICalleTiaActivity activity = DefaultXamarinActivity.currentInstance().getActivity(CalleTiaActivity.AType.WST4MNC.ToString());
            if (activity != null) {
                this.bsp4MNCFICount = new int?(((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSearchModel.Count);
                this.nativeListView2BSP.Selected = (BSP4MNC) null;
                activity.executeStartTask(DefaultXamarinActivity.getFoodApp(), DefaultXamarinActivity.currentInstance().getPrepareServerTransaction(), true, (BrarivanDataBeanIf) null, (android.content.Intent) null);
            }
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Builds a manual item that exists only in memory, using the negated value from nextUniqueID
    /// as its id. It uses the first MNC in the search model unless the stored preferred MNC id
    /// matches an entry. Returns null when no MNC is found or when construction throws.
    /// </summary>
    private BSP4MNC createManualIngredient(bool showEditDlg) {
        try {
            long nextDummyID = -FoodAppUtils.nextUniqueID();
            MNC selectedMNC = DefaultXamarinActivity.getFoodApp().PresentationModel.MNCSearchModel.getItem(0);
            PRD prdx = new PRD("-1", FoodAppConstant.PRDX_XML_TMPL, true);
            // A stored id of 0 is the default when the preference is missing. In that case the
            // lookup below may find nothing, and the first item is kept.
            long prefPreferredMNCID = DefaultXamarinActivity.getFoodApp().PresentationModel.getPrefLong("i.foodapp.bsp4mnc.preferred.mnc.id", 0L);
            MNC mnc = DefaultXamarinActivity.getFoodApp().PresentationModel.MNCSearchModel.getItem(new MNC(BigDecimal.valueOf(prefPreferredMNCID), "", BigDecimal.ZERO));
            if (mnc != null)
                selectedMNC = mnc;
            if (selectedMNC == null)
                return (BSP4MNC) null;
            WST wst = new WST(BigDecimal.valueOf(nextDummyID), "", ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("bsp4mnc_manual_default_lif_name"), "", (BigDecimal) null, (BigDecimal) null, (string) null, (string) null, (string) null, (string) null, BigDecimal.ONE, BigDecimal.ZERO, BigDecimal.ZERO, BigDecimal.ZERO, BigDecimal.ZERO, BigDecimal.ZERO, BigDecimal.ZERO, selectedMNC.Name, ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("bsp4mnc_manual_default_group_name"), (LIF) null, 0);
            J2CList<PRD.PRDAttribute> prdAttributeList = (J2CList<PRD.PRDAttribute>) new J2CVector<PRD.PRDAttribute>();
            // Adds one allergen attribute per id in ALLERGEN_IDS4RES, and takes each short name
            // from the resource "allergen_short_name_" followed by the id.
            foreach (int? allergenId in FoodAppConstant.ALLERGEN_IDS4RES)
                prdAttributeList.Add((PRD.PRDAttribute) new PRD.Allergen(allergenId.ToString(), ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("allergen_short_name_" + allergenId), "Name", "-1", "info", "text", false));
            prdx.injectAllergens(prdAttributeList);
            wst.PRD0 = prdx;
            BSP bsp = new BSP(0, BigDecimal.valueOf(nextDummyID), wst.Name, wst, selectedMNC.id, BigDecimal.valueOf(-1), (string) null, BigDecimal.ZERO, selectedMNC.id, BigDecimal.ZERO, selectedMNC.Name, (BigDecimal) null, (string) null);
            BSP4MNC bspMNCComparable = new BSP4MNC((int) nextDummyID, bsp, BigDecimal.ZERO, selectedMNC.id, selectedMNC.Name, false);
            // When the edit dialog is shown, the list selection is cleared so no existing row
            // looks like the item being edited.
            if (showEditDlg) {
                ShowMNCEditManualDialog((HidingSelectableBean) bspMNCComparable, MNCEditManualDialogType.MNCEditBSP4MNCPane, false);
                nativeListView2BSP.Selected = (BSP4MNC) null;
            }
            return bspMNCComparable;
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
        return (BSP4MNC) null;
    }

    /// <summary>
    /// A change of the controlled company's address reopens the report and refreshes it.
    /// </summary>
    public void OnEKFAddressChanged() {
        if (disposedYet)
            return;
        try {
            refreshTestProtocolDetails(true, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// A recipe change reopens the report and refreshes it in the same way as an address change.
    /// </summary>
    public void OnRecipeChanged() {
        if (disposedYet)
            return;
        try {
            refreshTestProtocolDetails(true, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Takes a new count snapshot first, so OnAppearing will not treat this edit as a change and
    /// reselect again. Then it selects the edited bean and scrolls to it, or clears both values
    /// when the bean is null.
    /// </summary>
    public void OnMNCManuallyChanged(BSP4MNC abean) {
        if (disposedYet)
            return;
        try {
            this.bsp4MNCFICount = new int?(((WST4WGRDetailsTransaction<MNC, LIF, BSP4MNC>) (BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).ObservedBrarivanArticleSearchModel.Count);
            this.nativeListView2BSP.Scroll2Bean = (BSP4MNC) null;
            this.nativeListView2BSP.Selected = (BSP4MNC) null;
            if (abean != null) {
                this.nativeListView2BSP.Scroll2Bean = abean;
                this.nativeListView2BSP.Selected = abean;
            }
            refreshBrarivanArticleDetails();
            refreshTestProtocolDetails(true, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Logs a complaint only for a bean that is still in BSP4FISearchModel. It sets a status
    /// message and inserts the entry at the front of the report. If the bean is no longer in the
    /// list, the refresh is told to update the declaration-errors state instead.
    /// </summary>
    public override void OnReportComplain(BrarivanArticle sbean) {
        if (disposedYet || sbean == null)
            return;
        try {
            BSP4MNC bspMNC = (BSP4MNC) sbean;
            if (DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4FISearchModel.getItem(bspMNC) != null) {
                string complained = ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_plbins_complained_msg");
                ((WST7ViewDetails2Transaction<BSP4MNC, MNC>) ((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).getViewDetailsTransaction()).ObservedTransactionStatus = (ITransactionStatus) new TransactionInfoMessage(complained);
                string fullcomplained = ((android.content.Context) DefaultXamarinActivity.getFoodApp()).Resources.getString("action_foodinspection_plbins_complained_msg_full");
                // Only the first "{0}" placeholder form is replaced, by the bean's Name. The
                // string is not formatted any further.
                string format4ComplainedMNCBSP = fullcomplained.Replace("{0}", ((DefaultArticleBean<BSP>) bspMNC).Name);
                DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReport.Insert(0, (IfBSP4MNCReportEntry) new BSP4MNCReportEntryComplainReported(bspMNC, format4ComplainedMNCBSP));
            }
            refreshTestProtocolDetails(true, DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4FISearchModel.getItem(bspMNC) == null);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Opens the address dialog on the shared dummy bean, since there is no item to edit. The
    /// dialog's result returns through OnEKFAddressChanged.
    /// </summary>
    public void OnControlledCompanyClicked() {
        if (disposedYet)
            return;
        try {
            ShowMNCEditManualDialog((HidingSelectableBean) FoodAppConstant.dummyWST, MNCEditManualDialogType.MNCEditEKFAddress4BSP4MNCPane, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Opens the recipe dialog on the shared dummy bean. The dialog's result returns through
    /// OnRecipeChanged.
    /// </summary>
    public void OnControlledRecipeClicked() {
        if (disposedYet)
            return;
        try {
            ShowMNCEditManualDialog((HidingSelectableBean) FoodAppConstant.dummyWST, MNCEditManualDialogType.MNCEditRecipe4BSP4MNCPane, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Sets the flag to true first, and the refresh runs without check4Completed. This keeps the
    /// completed state instead of reopening the report at once.
    /// </summary>
    public void OnProtocolCompleted() {
        if (disposedYet)
            return;
        try {
            DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCReportCompleted = new bool?(true);
            refreshTestProtocolDetails(false, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// Creates the declaration-errors bean the first time it is needed and keeps it in
    /// PresentationModel, so later clicks reuse it until action_bsp4mnc_remove clears it. If no MNC
    /// is available, no bean is created and no dialog opens.
    /// </summary>
    public void OnDeclarationErrorsOnMenuClicked() {
        if (disposedYet)
            return;
        try {
            if (DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCDeclarationErrorsOnMenu == null)
                DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCDeclarationErrorsOnMenu = createManualIngredient(false);
            if (DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCDeclarationErrorsOnMenu == null)
                return;
            ShowMNCEditManualDialog((HidingSelectableBean) DefaultXamarinActivity.getFoodApp().PresentationModel.BSP4MNCDeclarationErrorsOnMenu, MNCEditManualDialogType.MNCComplainDeclarationErrorsOnMenuPane, true);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }

    /// <summary>
    /// The protocol XML is built before the completion dialog opens. If building it throws, the
    /// dialog is not shown.
    /// </summary>
    public void OnSubmitProtocolNow() {
        if (disposedYet)
            return;
        try {
            ((BSP4MNCDetails4FITransaction) BrarivanArticleListTransaction).createTestProtocolXML();
            ShowMNCEditManualDialog((HidingSelectableBean) FoodAppConstant.dummyWST, MNCEditManualDialogType.MNCProtocolCompletedPane, false);
        }
        catch (Exception ex) {
            DefaultXamarinActivity.getFoodApp().handleException(ex);
        }
    }
}
}
