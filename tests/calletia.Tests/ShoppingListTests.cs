/*
 * Exercises the shopping lists. The tests choose a supplier and a list, edit lists with New, Copy,
 * Rename, Remove and Sort, add catalogue articles to a list and set basket quantities. Each test
 * logs in through Open, works the filter panel and the edit page with Device.Do, and checks both
 * the rows shown and Device.Server.Data. Tests that change the server data mostly undo it at the
 * end, then return to the dashboard.
 */
using System.Linq;
using AndroidHost;
using calletia.forms;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	public class ShoppingListTests
	{
		static void Open()
		{
			Device.LogIn();
			Assert.IsType<EKP4EKLPage>(Device.Page);
		}

		/// <summary>
		/// Each row reads as name and list quantity, as in "Red onions 5".
		/// </summary>
		static string[] Rows() => Device.Find<NativeListView2EKP>("listView").Items.Select(w => w.Name + " " + w.PosME).ToArray();
		/// <summary>
		/// Returns the names of the lists in the list view with the given name. The same helper
		/// reads the filter's list, the edit page's list and the sort panel.
		/// </summary>
		static string[] Lists(string name) => Device.Find<NativeListView2T<com.biz.brarivan.cloud.beans.EKL>>(name).Items.Select(l => l.Name).ToArray();

		[Fact]
		public void TheShoppingListsShowTheServersListsAndPositionsOfTheChosenSupplier()
		{
			Open();
			Device.Do("tap Filter", "pick xELLPicker 0");
			Assert.Equal(new[] { "Weekly vegetables", "Cafe fruit" }, Lists("xEKLList"));
			Assert.Equal(new[] { "Carrots, washed 10", "Potatoes, waxy 25", "Red onions 5" }, Rows());

			Device.Do("pick xEKLList 1");
			Assert.Equal(new[] { "Apples, Elstar 6" }, Rows());

			Device.Do("pick xELLPicker 1");
			Assert.Equal(new[] { "Fish Friday" }, Lists("xEKLList"));
			Assert.Equal(new[] { "Salmon fillet, skin on 4", "Cod loins, frozen 8" }, Rows());

			Device.Do("tap Filter", "tap [Tabbar_select]", "tap Edit list quantities", "wait 300");
			Assert.Equal("Edit list quantities", Device.Page.Title);
			Assert.True(Device.Find<NativeListView2EKP>("listView").TableViewEditPosME);
			Device.Home();
		}

		[Fact]
		public void ANewListIsKeptOnlyWhenSavedAndBackWithChangesAsksFirst()
		{
			Open();
			Device.Do("tap Filter", "pick xELLPicker 1", "tap Filter", "tap [Tabbar_select]", "tap Edit shopping list", "wait 300");
			Assert.IsType<EditEKLPage>(Device.Page);
			Assert.Equal(new[] { "Fish Friday" }, Lists("mylist"));

			// A new list that is not yet saved counts as a change, so back stays on the edit page
			// and asks first.
			Device.Do("tap New", "back");
			Assert.IsType<EditEKLPage>(Device.Page);
			Assert.StartsWith("alert \"Save changes?\"", TextHost.Dialogs().Single());
			Device.Do("tap Discard changes", "tap Filter");
			Assert.Equal(new[] { "Fish Friday" }, Lists("xEKLList"));
			Device.Do("tap Filter");

			Device.Do("tap [Tabbar_select]", "tap Edit shopping list", "wait 300", "tap New", "tap mylist 0", "tap Copy", "tap mylist 0", "tap Rename");
			Assert.Equal("dialog: Rename cell_edit_text=\"Fish Friday\" [OK] [Cancel]", TextHost.Dialogs().Single());
			// Row 0 is renamed and row 1 removed before saving. The server then holds two lists
			// for this supplier, with the renamed one first and showing the same positions.
			Device.Do("type cell_edit_text Fish Monday", "tap OK", "tap mylist 1", "tap Remove", "wait 600", "tap Save");
			Assert.IsType<EKP4EKLPage>(Device.Page);
			Device.Do("tap Filter");
			Assert.Equal(new[] { "Fish Monday", "Fish Friday" }, Lists("xEKLList"));
			Assert.Equal(new[] { "Salmon fillet, skin on 4", "Cod loins, frozen 8" }, Rows());
			Assert.Equal(new[] { "Fish Monday", "Fish Friday" }, Device.Server.Data.EKL.Where(l => l.usr == "anna" && l.lifId == 2).Select(l => l.name));
			Device.Home();
		}

		[Fact]
		public void ARowDraggedOntoAnotherInTheSortPanelTakesItsPlaceWhenSaved()
		{
			Open();
			Device.Do("tap Filter", "pick xELLPicker 0", "tap Filter", "tap [Tabbar_select]", "tap Edit shopping list", "wait 300", "tap Sort");
			Assert.Equal(new[] { "Weekly vegetables", "Cafe fruit" }, Lists("listView"));
			// Dragging row 1 onto row 0 swaps the two lists.
			Device.Do("drag mylist 1 listView 0", "tap Done");
			Assert.Equal(new[] { "Cafe fruit", "Weekly vegetables" }, Lists("mylist"));
			Device.Do("tap Save", "wait 300");
			var lists = Device.Server.Data.EKL.Where(l => l.usr == "anna" && l.lifId == 1).ToList();
			Assert.Equal(new[] { "Cafe fruit", "Weekly vegetables" }, lists.Select(l => l.name));
			// Restores the server order by taking the moved list out and putting it back right
			// after the other: [Cafe fruit, Weekly vegetables] becomes [Weekly vegetables, Cafe
			// fruit].
			Device.Server.Data.EKL.Remove(lists[0]);
			Device.Server.Data.EKL.Insert(Device.Server.Data.EKL.IndexOf(lists[1]) + 1, lists[0]);
			Device.Home();
		}

		[Fact]
		public void AnArticleGoesOnTheChosenListOrOnANewOne()
		{
			Open();
			Device.Home();
			Device.Do("wait 1200", "tap Catalogue", "wait 300", "tap Filter", "pick xELLPicker 0", "pick xLSTPicker 0");
			Device.Group("Vegetables");
			// The dialog's list is also called listView: the name picks it, as it lies over the catalogue's.
			Device.Do("tap Filter", "swipe listView 0", "tap Add to shopping list", "wait 300");
			Assert.Equal(new[] { "[0] Weekly vegetables", "[1] Cafe fruit" }, TextHost.NativeLines(Device.Find<Element>("listView")));
			Device.Do("pick listView 1", "wait 400");
			// The swiped row's article is added after the one the chosen list already held; only
			// that added article is removed again below.
			Assert.Equal(new long[] { 50003, 50004 }, Device.Server.Data.EKL.Single(l => l.id == 802).ekp.Select(p => p.wstId));

			Device.Do("swipe listView 2", "tap Add to shopping list", "wait 300", "tap New", "wait 300");
			// Last finds the list the app just made, since new lists follow this user's existing
			// lists for the supplier.
			var made = Device.Server.Data.EKL.Last(l => l.usr == "anna" && l.lifId == 1);
			Assert.Equal("New shopping list", made.name);
			Assert.Equal(new long[] { 50005 }, made.ekp.Select(p => p.wstId));
			Device.Server.Data.EKL.Remove(made);
			Device.Server.Data.EKL.Single(l => l.id == 802).ekp.RemoveAll(p => p.wstId == 50004);
			Device.Home();
		}

		[Fact]
		public void ANewAndACopiedListRenamedBeforeSavingKeepTheirNamesAndTheCopyItsPositions()
		{
			Open();
			Device.Do("tap Filter", "pick xELLPicker 1", "tap Filter", "tap [Tabbar_select]", "tap Edit shopping list", "wait 300");
			// n lists exist beforehand, so the new list lands at row n and the copy of row 0 at
			// row n+1.
			int n = Lists("mylist").Length;
			var first = Device.Server.Data.EKL.First(l => l.usr == "anna" && l.lifId == 2);
			Device.Do("tap New", "tap mylist " + n, "tap Rename", "type cell_edit_text Sunday brunch", "tap OK",
				"tap mylist 0", "tap Copy", "tap mylist " + (n + 1), "tap Rename", "type cell_edit_text Fish copy", "tap OK", "tap Save", "wait 300");
			// Skip(n) leaves only the two lists this test saved, in the order they were made.
			var made = Device.Server.Data.EKL.Where(l => l.usr == "anna" && l.lifId == 2).Skip(n).ToList();
			Assert.Equal(new[] { "Sunday brunch", "Fish copy" }, made.Select(l => l.name));
			Assert.Empty(made[0].ekp);
			// The copy carries the positions of the list at row 0, while the new list has none.
			Assert.Equal(first.ekp.Select(p => p.wstId), made[1].ekp.Select(p => p.wstId));
			Device.Server.Data.EKL.RemoveAll(made.Contains);
			Device.Home();
		}

		[Fact]
		public void InTheOrderModeARowsBasketQuantityIsSetInTheBasketOfTheListsCustomerNumber()
		{
			Open();
			var basket = Device.Server.Data.BST.Where(b => b.usr == "anna" && b.lkdId == 101);
			foreach (var b in basket) b.bsp.Clear();
			Device.Do("tap Filter", "pick xELLPicker 0", "tap Filter", "swipe listView 0", "tap Add to basket", "wait 600", "type xBspMeEntry 2", "wait 400");
			// Only the swiped row gets a basket quantity; the other rows show 0.
			Assert.Equal(new[] { "Carrots, washed 2", "Potatoes, waxy 0", "Red onions 0" }, Device.Find<NativeListView2EKP>("listView").Items.Select(w => w.Name + " " + w.Added2BasketME));

			// Tapping the shown quantity 2 opens the entry again, and 5 replaces it rather than
			// adding to it.
			Device.Do("tap 2", "type xBspMeEntry 5", "wait 400");
			Assert.Equal(5, Device.Find<NativeListView2EKP>("listView").Items[0].Added2BasketME);
			Assert.Equal((50001L, 5), basket.Select(b => (b.bsp.Single().wstId, b.bsp.Single().me)).Single());
			basket.Single().bsp.Clear();
			Device.Home();
		}
	}
}
