/*
 * Names six pane kinds covering MNC editing, complaints, EKF addresses, recipes and protocol
 * completion.
 */
namespace calletia.forms
{
    public enum MNCEditManualDialogType {
        MNCEditBSP4MNCPane,
        MNCComplainBSP4MNCPane,
        MNCEditEKFAddress4BSP4MNCPane,
        MNCEditRecipe4BSP4MNCPane,
        MNCComplainDeclarationErrorsOnMenuPane,
        MNCProtocolCompletedPane
    }
}
