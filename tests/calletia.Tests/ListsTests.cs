/*
 * Drives the app's list pages through the Device harness and checks their rows against the
 * server's test data. Each test logs in, taps a dashboard module and reads the names shown in a
 * list view. Where a test changes Device.Server.Data to provoke a case, it puts the data back and
 * returns to the dashboard, so later tests start from the same data and the same screen.
 */
using System;
using System.Linq;
using calletia.forms;
using Xunit;

namespace calletia.Tests
{
	public class ListsTests
	{
		/// <summary>
		/// Goes to the dashboard after logging in. The first wait lets the dashboard load before
		/// the module row is tapped, and the last lets the module's page open.
		/// </summary>
		static void LogIn(string module)
		{
			Device.LogIn();
			Device.Home();
			Device.Do("wait 1200", "tap " + module, "wait 300");
		}

		/// <summary>
		/// Reads the Name of each item in the list view named listView, in shown order. T chooses
		/// which NativeListView2T type is looked up.
		/// </summary>
		static string[] Rows<T>() where T : com.biz.brarivan.cloud.beans.BrarivanArticle =>
			Device.Find<NativeListView2T<T>>("listView").Items.Select(w => w.Name).ToArray();

		[Fact]
		public void UpdatedPricesListTheWatchedPricesChangedSinceTheUsersDate()
		{
			var data = Device.Server.Data;
			LogIn("Price updates");
			Assert.IsType<EKP0PrseUpdated4EKL0Page>(Device.Page);
			Assert.Equal(new[] { "Red onions" }, Rows<com.biz.brarivan.cloud.beans.EKP>());

			Device.Do("tap Filter", "pick xELLPicker 1");
			Assert.Equal(new[] { "Salmon fillet, skin on" }, Rows<com.biz.brarivan.cloud.beans.EKP>());

			// Adding this price change on the server makes a second watched article count as
			// changed, so picker position 0 then shows two rows instead of one.
			var change = new calletia.server.PriceChange { wstId = 50001, date = new DateTime(2026, 12, 12), old = 1.25m };
			data.priceChanges.Add(change);
			Device.Do("pick xELLPicker 0");
			Assert.Equal(new[] { "Carrots, washed", "Red onions" }, Rows<com.biz.brarivan.cloud.beans.EKP>());
			// The change is removed right after the check, so the other tests see only the
			// server's own price changes.
			data.priceChanges.Remove(change);

			// Oakridge's only customer number is still locked: its watched prices stay hidden.
			Device.Do("pick xELLPicker 2");
			Assert.Empty(Rows<com.biz.brarivan.cloud.beans.EKP>());
			Device.Home();
		}

		[Fact]
		public void WatchedIngredientsShowTheUsersSubscriptionsTheChangedOnesFirst()
		{
			LogIn("Watched ingredients");
			Assert.IsType<PRD4ABOPage>(Device.Page);
			var rows = Device.Find<NativeListView2ABO>("listView").Items;
			Assert.Equal(new[] { "Apples, Elstar", "Whole milk 3.5%", "Mature cheddar, block" }, rows.Select(a => a.Name));
			Assert.Equal(new[] { true, true, false }, rows.Select(a => a.updated));

			Device.Do("type xSearchBar cheddar");
			Assert.Equal(new[] { "Mature cheddar, block" }, Rows<com.biz.brarivan.cloud.beans.ABO>());
			Device.Home();
		}

		[Fact]
		public void StockListsShowTheServersListsAndPositionsAndWarnWhenTheUserHasNone()
		{
			LogIn("Storage lists");
			Assert.IsType<LGP4LGBPage>(Device.Page);
			Assert.Empty(AndroidHost.TextHost.Dialogs());
			Assert.Equal(new[] { "Carrots, washed", "Potatoes, waxy" }, Rows<com.biz.brarivan.cloud.beans.LGP>());

			Device.Do("tap Filter", "pick xLGOPicker 1");
			Assert.Equal(new[] { "Onion crates" }, Device.Find<NativeListView2LGB>("xLGBList").Items.Select(l => l.name));
			Assert.Equal(new[] { "Red onions" }, Rows<com.biz.brarivan.cloud.beans.LGP>());
			Device.Do("pick xLGOPicker 0");

			var data = Device.Server.Data;
			var places = data.LGO.ToList();
			data.LGO.Clear();
			LogIn("Storage lists");
			Assert.IsType<LGP4LGBPage>(Device.Page);
			Assert.StartsWith("alert \"No storage data\"", AndroidHost.TextHost.Dialogs().Single());
			Device.Do("tap OK");
			data.LGO.AddRange(places);
			Device.Home();
		}

		[Fact]
		public void TheBrandShopListsItsBrandsProductsAndAScanFindsOneOfThem()
		{
			LogIn("Meadowbrook");
			Assert.IsType<PRD4LRZPage>(Device.Page);
			Assert.Equal(new[] { "Apples, Elstar", "Carrots, washed", "Potatoes, waxy", "Red onions" }, Rows<com.biz.brarivan.cloud.beans.ABO>());

			Device.Do("tap [Tabbar_camera]", "scan 4000000500022", "wait 300");
			Assert.Equal(new[] { "Red onions" }, Rows<com.biz.brarivan.cloud.beans.ABO>());
			Device.Home();
		}

		[Fact]
		public void FindSourcesOfABrandShopProductListsTheSuppliersThatSellIt()
		{
			LogIn("Meadowbrook");
			Device.Do("tap [Tabbar_camera]", "scan 4000000500053", "wait 300", "swipe listView 0", "tap Find sources", "wait 800");
			Assert.IsType<WST4SearchPage>(Device.Page);
			Assert.Equal(new[] { "Potatoes, waxy Meadowbrook Produce", "Potatoes, waxy Coldwater Fish Trade" },
				Device.Find<NativeListView2WST>("listView").Items.Select(w => w.Name + " " + w.LIF?.name).OrderByDescending(n => n));
			Device.Home();
		}

		[Fact]
		public void InTheOrderModeAStockListRowsBasketQuantityIsSetInTheBasket()
		{
			LogIn("Storage lists");
			// Where is deferred, so basket is read again from the server data on each use, and the
			// later asserts see what the app wrote.
			var basket = Device.Server.Data.BST.Where(b => b.usr == "anna" && b.lkdId == 101);
			foreach (var b in basket) b.bsp.Clear();
			Device.Do("swipe listView 0", "tap Add to basket", "wait 600", "type xBspMeEntry 3", "wait 400");
			Assert.Equal(3, Device.Find<NativeListView2LGP>("listView").Items[0].Added2BasketME);
			// Exactly one basket matches, and it holds exactly one position: the first row's
			// article with quantity 3. Single throws if a second basket or position was made.
			Assert.Equal((50001L, 3), basket.Select(b => (b.bsp.Single().wstId, b.bsp.Single().me)).Single());
			basket.Single().bsp.Clear();
			Device.Home();
		}
	}
}
