/*
 * UI tests for the test user's basket at the first supplier, which the server keeps. They cover
 * quick order by search and by scanning, quantities set from the catalogue and from a row, a
 * position note, the remark and delivery date, and submitting an order. OpenBaskets empties all of
 * the user's baskets on the server before opening the basket page. Basket finds the single server
 * basket with lkdId 101, which the asserts compare with the rows on screen. Leave goes home and
 * logs out.
 */
using System;
using System.Linq;
using AndroidHost;
using calletia.forms;
using calletia.server;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	/// <summary>The basket (jobs 25, 28-32): anna's basket at Meadowbrook Produce (customer number MB-40211), kept on the server.</summary>
	public class BasketTests
	{
		static void OpenBaskets()
		{
			Device.LogIn();
			Device.Home();
			// anna's baskets start empty (other tests add to them).
			foreach (var b in Device.Server.Data.BST.Where(b => b.usr == "anna")) b.bsp.Clear();
			Device.Do("wait 1200", "tap Baskets", "wait 300", "pick xELLPicker 0");
			Assert.IsType<BSP4BSTPage>(Device.Page);
			// If rows still show, the basket is deleted through the select menu with Delete
			// confirmed, so every test starts with an empty list.
			if (Rows().Length > 0) Device.Do("tap [Tabbar_select]", "tap Delete basket", "tap Delete");
		}

		static void Leave() { Device.Home(); Device.LogOut(); }

		/// <summary>
		/// Each row reads as the name, " x" and the quantity added to the basket, for example "Red
		/// onions x2".
		/// </summary>
		static string[] Rows() => Device.Find<NativeListView2BSP>("nativeListView2BSP").Items.Select(b => b.Name + " x" + b.Added2BasketME).ToArray();

		static Basket Basket() => Device.Server.Data.BST.Single(b => b.usr == "anna" && b.lkdId == 101);

		static string Status() => Device.Find<Label>("xObservedTransactionStatusLabel").Text;

		[Fact]
		public void QuickOrderPutsSearchedAndContinuouslyScannedArticlesIntoTheServersBasketUntilItIsDeleted()
		{
			OpenBaskets();
			// A search text that matches one article adds it straight to the basket; a text with
			// no match only sets the status.
			Device.Do("type xSearchBar onions");
			Assert.Equal("Red onions added to the basket.", Status());

			Device.Do("type xSearchBar salmon");
			Assert.Equal("No article found for \"salmon\"", Status());

			Device.Do("tap [Tabbar_camera]", "tap Scan continuously", "scan 4000000500022", "wait 2100", "scan 4000000500046", "wait 2100", "scan");
			// After the scans the searched article stands at quantity 2 and one new article at 1,
			// in that order on screen and on the server.
			Assert.Equal(new[] { "Red onions x2", "Carrots, organic x1" }, Rows());
			Assert.Equal(new long[] { 50002, 50004 }, Basket().bsp.Select(p => p.wstId));

			// Cancel in the delete confirmation keeps both rows; only Delete empties the basket on
			// screen and on the server.
			Device.Do("tap [Tabbar_select]", "tap Delete basket", "tap Cancel");
			Assert.Equal(2, Rows().Length);
			Device.Do("tap [Tabbar_select]", "tap Delete basket", "tap Delete");
			Assert.Empty(Rows());
			Assert.Empty(Basket().bsp);
			Leave();
		}

		[Fact]
		public void AnArticleAddedFromTheCatalogueWithItsQuantityShowsInTheBasketWhoseRowButtonSetsTheQuantity()
		{
			OpenBaskets();
			Device.Home();
			Device.Do("tap Catalogue", "wait 300", "tap Filter", "pick xELLPicker 0", "pick xWGRList 0", "wait 300", "swipe listView 2", "tap Add to basket", "wait 600");
			Assert.Equal("Order quantity", Device.Find<Label>("xBspMeHeaderLabel").Text);
			// A non-numeric quantity is refused, so the entry stays open for another try.
			Device.Do("type xBspMeEntry lots");
			Assert.True(Device.Find<Entry>("xBspMeEntry").IsVisible);
			Device.Do("type xBspMeEntry 4", "wait 400");
			// The catalogue row already shows the added quantity of 4 before the basket page is
			// visited.
			Assert.Equal(4, Device.Find<NativeListView2WST>("listView").Items.Single(w => w.Name == "Potatoes, waxy").Added2BasketME);

			Device.Home();
			Device.Do("wait 1200", "tap Baskets", "wait 300");
			Assert.Equal(new[] { "Potatoes, waxy x4" }, Rows());
			// Tapping the row's quantity button reopens the entry, and 7 replaces 4 rather than
			// being added to it.
			Device.Do("tap 4", "type xBspMeEntry 7", "wait 400");
			Assert.Equal(new[] { "Potatoes, waxy x7" }, Rows());
			Assert.Equal(7, Basket().bsp.Single().me);
			Device.Do("tap Delete", "wait 400");
			Assert.Empty(Basket().bsp);
			Leave();
		}

		[Fact]
		public void APositionsNoteIsKeptOnTheServerAndTheRowsDeleteTakesThePositionOut()
		{
			OpenBaskets();
			Device.Do("type xSearchBar potatoes", "type xSearchBar onions", "tap Order note", "wait 400", "type bsptinfo Small ones", "tap OK", "wait 300");
			// The note lands on the position of article 50005 and leaves its quantity at 1.
			Assert.Equal("Small ones", Basket().bsp.Single(p => p.wstId == 50005).info);
			Assert.Equal(1, Basket().bsp.Single(p => p.wstId == 50005).me);

			// Clear empties the note field but keeps the dialog open with its OK, Cancel and Clear
			// buttons.
			Device.Do("tap Order note", "wait 400", "tap Clear");
			Assert.Contains("dialog: Order note bsptinfo=\"\" [OK] [Cancel] [Clear]", TextHost.Dialogs());
			// The first Delete takes out the first row and leaves only the onions; the second
			// Delete empties the basket.
			Device.Do("tap Cancel", "tap Delete", "wait 400");
			Assert.Equal(new[] { "Red onions x1" }, Rows());
			Device.Do("tap Delete", "wait 400");
			Assert.Empty(Basket().bsp);
			Leave();
		}

		[Fact]
		public void TheRemarkIsCutAt200CharactersAndOnlyAFutureDeliveryDateInTheCalendarIsTaken()
		{
			OpenBaskets();
			// 250 characters are keyed in, and a tap on the glass pane leaves the editor open.
			// Only OK closes it, and just the first 200 characters reach the label and the server.
			Device.Do("type xSearchBar onions", "tap Filter", "tap xBSTRemarkLabel", "wait 300", "key xBSTRemarkEntry " + new string('r', 250), "tap xBSTRemarkGlassPane");
			Assert.True(Device.Find<Editor>("xBSTRemarkEntry").IsVisible);
			Device.Do("tap OK", "wait 600");
			Assert.Equal(new string('r', 200), Device.Find<Label>("xBSTRemarkLabel").Text);
			Assert.Equal(new string('r', 200), Basket().remark);

			// A day in the previous month and today are both refused, so no delivery date is
			// stored. The 15th of the following month is taken, stored as yyyy-MM-dd, and the
			// calendar closes.
			Device.Do("tap xLDateLabel", "wait 300", "tap ‹", "tap 1", "tap ›", "tap " + DateTime.Today.Day);
			Assert.Null(Basket().ldate);
			Device.Do("tap ›", "tap 15", "wait 600");
			var next = DateTime.Today.AddMonths(1);
			Assert.Equal(new DateTime(next.Year, next.Month, 15).ToString("yyyy-MM-dd"), Basket().ldate);
			Assert.Null(Device.Find<CalendarView>("xBSTLDateCalendarView"));
			Device.Do("tap [Tabbar_select]", "tap Delete basket", "tap Delete");
			Leave();
		}

		[Fact]
		public void SubmittingAsksFirstThenTheServerKeepsTheOrderAndTheBasketIsEmpty()
		{
			OpenBaskets();
			// Searching onions twice gives one position of quantity 2, and the remark is set, so
			// the stored order must carry both.
			Device.Do("type xSearchBar onions", "type xSearchBar onions", "tap Filter", "tap xBSTRemarkLabel", "wait 300", "type xBSTRemarkEntry Back door", "tap OK", "wait 600");
			int orders = Device.Server.Data.orders.Count;
			// Cancelling the confirmation sends nothing, so the order count stays the same.
			Device.Do("tap Submit order", "tap Cancel");
			Assert.Equal(orders, Device.Server.Data.orders.Count);

			Device.Do("tap Submit order");
			Assert.Contains("alert \"Submit this order now?\" \"\" [OK] [Cancel]", TextHost.Dialogs());
			Device.Do("tap OK", "wait 600");
			var order = Device.Server.Data.orders.Last();
			// The order belongs to the test user and basket 101, carries the remark, and has one
			// position of article 50002 with quantity 2.
			Assert.Equal(("anna", 101L, "Back door", 50002L, 2), (order.usr, order.lkdId, order.remark, order.bsp.Single().wstId, order.bsp.Single().me));
			Assert.Empty(Basket().bsp);
			Assert.Empty(Rows());
			Assert.Equal("Order " + order.id + " sent", Status());
			// After sending, the basket is empty on both sides and Submit order is disabled.
			Assert.False(Device.Find<NativeButton>("Submit order").IsEnabled);
			Leave();
		}
	}
}
