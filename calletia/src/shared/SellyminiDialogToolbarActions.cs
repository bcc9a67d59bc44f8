/*
 * Maps each menu action descriptor to the image path shown for it in a toolbar.
 * BrarivanToolBarAction pairs a descriptor with a path, and BrarivanToolBarActions keeps a fixed
 * table of these pairs. getImage looks a descriptor up in that table. Several descriptors share
 * one image, so the mapping only goes from descriptor to image, not back.
 */
using System.Linq;
using com.biz.brarivan.cloud.model;
using System.Collections.Generic;

namespace calletia.shared
{
    /// <summary>
    /// Both setters are private and only the constructor assigns them, so a pair cannot change
    /// after creation.
    /// </summary>
    public sealed class BrarivanToolBarAction {
        public MenuActionDescriptor descriptor { get; private set; }
        public string image { get; private set; }

        public BrarivanToolBarAction(MenuActionDescriptor descriptor, string image)
        {
            this.descriptor = descriptor;
            this.image = image;
        }
    }

    public static class BrarivanToolBarActions
    {
        /// <summary>
        /// Table scanned in order. Each descriptor appears in it once, and an action whose
        /// descriptor is absent here has no image.
        /// </summary>
        private static readonly BrarivanToolBarAction[] actions =
			{
				new BrarivanToolBarAction(MenuActionDescriptor.Incr, "Images/Toolbar_incr.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.IncrByBoni, "Images/Toolbar_incr.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.IncrXByBoni, "Images/Toolbar_incr_x.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.Remove, "Images/Toolbar_remove.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.IncrX, "Images/Toolbar_incr_x.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.IncrByUnit, "Images/Toolbar_incr.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.Add, "Images/Toolbar_incr.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.Edit, "Images/Toolbar_edit.png"),
				new BrarivanToolBarAction(MenuActionDescriptor.EditList, "Images/Toolbar_edit_list.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.Complain, "Images/Toolbar_complain.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.PredecessorList_WithDetails, "Images/Toolbar_complain.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.PredecessorList_SortByColdStorage, "Images/Toolbar_complain.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.AddToColdstore, "Images/Toolbar_coldstore.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.Add2ekl, "Images/Toolbar_add2ekl.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.Alternative_ReplaceArticle, "Images/Toolbar_alternative.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.Alternative_ShowInWarehouse, "Images/Toolbar_alternative.png"),
                new BrarivanToolBarAction(MenuActionDescriptor.Message, "Images/ic_message_black_36dp.png")};

        /// <summary>
        /// Walks the table linearly and returns the image of the first entry whose descriptor
        /// equals the argument by ==. If none matches it returns null, so callers must handle a
        /// missing image.
        /// </summary>
        public static string getImage(MenuActionDescriptor menuActionDescriptor)
        {
            var q = actions.Where(x => x.descriptor == menuActionDescriptor).FirstOrDefault();
            if (q != null)
            {
                return q.image;
            }

            return null;
        }
    }
}
