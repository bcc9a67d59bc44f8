/*
 * UI tests for the catalogue's article list. They check that the rows follow the supplier,
 * assortment and group chosen in the filter pane, the search text, server suggestions, the
 * extended search and scanned barcodes. Each test opens the list through OpenCatalogue, which
 * asserts that the group page is shown. It ends with Leave, which goes home and logs out. Rows
 * reads the article names from the list items and Status the text of the transaction status label.
 */
using System.Linq;
using AndroidHost;
using calletia.forms;
using com.biz.brarivan.cloud.beans;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	public class ArticleListTests
	{
		static void OpenCatalogue()
		{
			Device.LogIn();
			Device.Home();
			Device.Do("wait 1200", "tap Catalogue", "wait 300");
			Assert.IsType<WST4WGRPage>(Device.Page);
		}

		static void Leave() { Device.Home(); Device.LogOut(); }

		static string[] Rows() => Device.Find<NativeListView2WST>("listView").Items.Select(w => w.Name).ToArray();

		static string Status() => Device.Find<Label>("xObservedTransactionStatusLabel").Text;

		[Fact]
		public void TheCatalogueListsTheServersArticlesOfTheChosenSupplierAssortmentAndGroup()
		{
			OpenCatalogue();
			Device.Do("tap Filter", "pick xELLPicker 0");
			Device.Group("Vegetables");
			Assert.Equal(new[] { "Carrots, organic", "Carrots, washed", "Potatoes, waxy", "Red onions" }, Rows());

			// Picking the second assortment narrows the same group from four articles to two.
			Device.Do("pick xLSTPicker 1");
			Assert.Equal(new[] { "Carrots, washed", "Red onions" }, Rows());

			// Changing the supplier also changes the customer number and assortment pickers, and
			// the list follows the assortment the model chose.
			Device.Do("pick xELLPicker 1");
			// The new supplier's customer number and assortment that the model selected show in their pickers.
			Assert.StartsWith("CW-7730", (string)Device.Find<Picker>("xLKDPicker").SelectedItem);
			Assert.Equal("Full range", Device.Find<Picker>("xLSTPicker").SelectedItem);
			Assert.Equal(new[] { "Cod loins, frozen", "Salmon fillet, skin on" }, Rows());

			// The first supplier and assortment are restored before switching to the fruit group.
			Device.Do("pick xELLPicker 0", "pick xLSTPicker 0");
			Device.Group("Fruit");
			Assert.Equal(new[] { "Apples, Elstar" }, Rows());
			Leave();
		}

		[Fact]
		public void ASearchTextNarrowsTheGroupAndANameOutsideItSaysNothingWasFound()
		{
			OpenCatalogue();
			Device.Do("tap Filter", "pick xELLPicker 0", "pick xLSTPicker 0");
			Device.Group("Vegetables");
			Device.Do("tap Filter", "type xSearchBar carrots");
			Assert.Equal(new[] { "Carrots, organic", "Carrots, washed" }, Rows());

			// A name outside the group empties the list, and the status quotes the search text.
			Device.Do("type xSearchBar salmon");
			Assert.Empty(Rows());
			Assert.Equal("No articles found for \"salmon\"", Status());
			Leave();
		}

		[Fact]
		public void SuggestionsComeFromTheServerOnlyFromThreeCharactersOnInTheirNativeCells()
		{
			OpenCatalogue();
			// Two characters bring no suggestions even after the wait; four characters bring both
			// carrot articles as native suggestion rows.
			Device.Do("key xSearchBar ca", "wait 800");
			Assert.Empty(TextHost.Rows(Device.Find<ListView>("xSuggestionListView")));

			Device.Do("key xSearchBar carr", "wait 800");
			Assert.Equal(new[] { "[0] Carrots, organic", "[1] Carrots, washed" }, TextHost.NativeLines(Device.Find<ListView>("xSuggestionListView")));
			Leave();
		}

		[Fact]
		public void TheExtendedSearchFindsArticlesOutsideTheGroupAndAScannedBarcodeFindsItsArticle()
		{
			OpenCatalogue();
			Device.Do("tap Filter", "pick xELLPicker 0");
			Device.Group("Vegetables");
			// The extended search ignores the chosen group, so an article from another group is
			// found.
			Device.Do("type xSearchBar apples", "tap [Tabbar_select]", "tap Extended search", "wait 300");
			Assert.IsType<WST4SearchPage>(Device.Page);
			Assert.Equal(new[] { "Apples, Elstar" }, Rows());

			Device.Do("tap [Tabbar_camera]", "scan 4000000500022", "wait 300");
			Assert.Equal(new[] { "Red onions" }, Rows());

			// An unknown code empties the list, and the status quotes the code.
			Device.Do("tap [Tabbar_camera]", "scan 4000000999999", "wait 300");
			Assert.Empty(Rows());
			Assert.Equal("No articles found for \"4000000999999\"", Status());
			Leave();
		}
	}
}
