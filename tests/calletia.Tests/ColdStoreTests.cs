/*
 * UI tests for the cold store, a list of articles kept on the device. Scanned or typed codes add
 * the server's articles, and the transfer moves them into the server basket. Codes are still
 * looked up while the session has ended, and a catalogue group can be copied in. LogIn clears the
 * device store's groups before each test, and Open asserts that the cold store page is shown. Scan
 * runs a single-scan camera action with the given code.
 */
using System.Linq;
using calletia.forms;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	public class ColdStoreTests
	{
		static void LogIn()
		{
			Device.LogIn();
			Device.Home();
			Device.Do("wait 1200");
			// The store on the device starts empty (other tests copy articles into it).
			foreach (var g in com.biz.brarivan.cloud.db.BSPTContract.Groups()) com.biz.brarivan.cloud.db.BSPTContract.Remove(g);
		}

		static void Open()
		{
			Device.Do("tap Cold store", "wait 300");
			Assert.IsType<ColdStorePage>(Device.Page);
		}

		static string[] Rows() => Device.Find<NativeListView2BSP>("nativeListView2BSP").Items.Select(b => b.Name).ToArray();

		static string Status() => Device.Find<Label>("xObservedTransactionStatusLabel").Text;

		static void Scan(string code) => Device.Do("tap [Tabbar_camera]", "tap Scan once", "scan " + code, "wait 300");

		[Fact]
		public void ScannedCodesAddTheServersArticlesAndTheTransferMovesThemIntoTheBasketOnTheServer()
		{
			LogIn();
			Open();
			Scan("4000000500015");
			Scan("4000000500022");
			Assert.Equal(new[] { "Carrots, washed", "Red onions" }, Rows());
			Assert.Equal("Red onions added to the cold store.", Status());

			Scan("4000000999999");
			// An unknown code leaves the two rows in place and reports the code in the status.
			Assert.Equal(2, Rows().Length);
			Assert.Equal("No articles found for \"4000000999999\"", Status());

			// The transfer opens the basket page, where a second OK follows. The server basket ids
			// are sorted before comparing, so the position order does not matter.
			Device.Do("tap [Tabbar_select]", "tap Move to basket", "tap OK", "wait 1500");
			Assert.IsType<BSP4BSTPage>(Device.Page);
			Device.Do("tap OK", "wait 300");
			var basket = Device.Server.Data.BST.Single(b => b.usr == "anna" && b.lkdId == 101);
			Assert.Equal(new long[] { 50001, 50002 }, basket.bsp.Select(p => p.wstId).OrderBy(w => w));

			Device.Home();
			Open();
			// After the move the cold store shows neither article rows nor groups.
			Assert.Empty(Rows());
			Assert.Empty(Device.Find<NativeListView2BSPTGroup>("xBSPTGroupList").Items);
			Device.Home();
		}

		[Fact]
		public void WithoutASessionTheColdStoreFindsScannedAndTypedCodesInTheDevicesCopyOfTheSuppliersArticles()
		{
			LogIn();
			// The server ends the idle session, as after the device lay unused.
			Device.WithShortSessions(() => { Device.Do("wait 600"); Open(); Scan("4000000500022"); Device.Do("type xSearchBar potatoes", "wait 300"); });
			// Both the scanned code and the typed name were resolved inside WithShortSessions,
			// after the wait let the session end.
			Assert.Equal(new[] { "Red onions", "Potatoes, waxy" }, Rows());
			Assert.Equal("Potatoes, waxy added to the cold store.", Status());

			Device.Do("type xSearchBar salmon", "wait 300");
			Assert.Equal(2, Rows().Length);
			Assert.Equal("No articles found for \"salmon\"", Status());
			// Clearing at the end leaves the store empty again.
			Device.Do("tap [Tabbar_select]", "tap Clear cold store", "tap Remove", "wait 300");
			Device.Home();
		}

		[Fact]
		public void TheCatalogueCopiesItsRowsToTheColdStoreAndRemoveEmptiesIt()
		{
			LogIn();
			Device.Do("tap Catalogue", "wait 300", "tap Filter", "pick xELLPicker 0", "pick xLSTPicker 0");
			Device.Group("Vegetables");
			Device.Do("tap [Tabbar_select]", "tap Copy to cold store", "wait 500");
			// All four rows of the chosen group are copied, as the count in the status shows.
			Assert.Equal("4 items copied to the cold store.", Status());

			Device.Home();
			Open();
			Assert.Equal(new[] { "Carrots, organic", "Carrots, washed", "Potatoes, waxy", "Red onions" }, Rows());

			Device.Do("tap [Tabbar_select]", "tap Clear cold store", "tap Remove", "wait 300");
			Assert.Empty(Rows());
			Device.Home();
		}
	}
}
