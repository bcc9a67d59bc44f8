/*
 * UI tests for the details pane of catalogue articles. Each test logs in, opens the catalogue with
 * the first supplier and assortment picked, selects a row and swipes to one of the pane's three
 * pages. It then reads what the user can see there. Texts walks the logical tree through Visible,
 * so hidden branches never add text. The test that changes server data snapshots the watch lists
 * first and restores them at its end. Every test ends by going back home so the next one starts
 * from the dashboard.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	public class ArticleDetailTests
	{
		/// <summary>
		/// The filter is tapped twice: once to open it and pick the first entry in both pickers,
		/// and once to close it so the list is in view again.
		/// </summary>
		static void OpenCatalogue()
		{
			Device.LogIn();
			Device.Home();
			Device.Do("wait 1200", "tap Catalogue", "wait 300", "tap Filter", "pick xELLPicker 0", "pick xLSTPicker 0", "tap Filter");
		}

		/// <summary>Taps the article's row and shows the details page (0 common, 1 ingredients, 2 prices) by swiping.</summary>
		static void Show(int row, int page)
		{
			// The two right swipes bring the pane back to its first page whatever was shown
			// before, so the left swipes that follow count from page 0; page 2, for example, takes
			// two left swipes.
			Device.Do("pick listView " + row, "wait 600", "swipe _stack right", "swipe _stack right");
			for (int i = 0; i < page; i++) Device.Do("swipe _stack left");
		}

		/// <summary>The texts the user sees in the details pane (its native tiles and its labels and switches).</summary>
		static List<string> Texts()
		{
			// Single throws unless exactly one visible details pane is on the current page, so a
			// hidden or duplicated pane fails the test here.
			var pane = Visible(Device.Page).OfType<calletia.forms.BrarivanArticleDetailPane>().Single();
			// For each visible element its native lines come first, then a label's text or a
			// switch's state as "on" or "off"; other elements add only native lines. A label with
			// null text adds a null entry.
			return Visible(pane).SelectMany(e => TextHost.NativeLines(e).Concat(e is Label l ? new[] { l.Text } : e is Switch s ? new[] { s.IsToggled ? "on" : "off" } : new string[0])).ToList();
		}

		static IEnumerable<Element> Visible(Element e)
		{
			// An invisible element ends the walk for its whole subtree, so the children of a
			// hidden container are skipped even if they are themselves visible.
			if (e is VisualElement v && !v.IsVisible) yield break;
			yield return e;
			// ToList copies the children before recursing, so the lazy walk iterates over a
			// snapshot rather than the element's own collection.
			foreach (var c in ((IElementController)e).LogicalChildren.ToList())
				foreach (var d in Visible(c)) yield return d;
		}

		[Fact]
		public void TheTappedArticleShowsTheServersProductDataIngredientsAndPricesOnItsThreePages()
		{
			OpenCatalogue();
			Show(0, 0);
			// Joining with "|" lets Contains match a text anywhere across all pane texts at once.
			var common = string.Join("|", Texts());
			Assert.Contains("Meadowbrook Produce Ltd", common);
			Assert.Contains("Keep cool (2-6 °C) and dry", common);

			Show(0, 1);
			var ingredients = string.Join("|", Texts());
			Assert.Contains("Carrots from organic farming (100%)", ingredients);
			Assert.Contains("\"Celery\"", ingredients);
			Assert.Contains("\"Fibre\"", ingredients);

			// The second row's ingredients page shows a different text and no fibre entry, which
			// proves the pane follows the selected row.
			Show(1, 1);
			Assert.Contains("Carrots (100%)", string.Join("|", Texts()));
			Assert.DoesNotContain("Fibre", string.Join("|", Texts()));

			Show(0, 2);
			var prices = string.Join("|", Texts());
			Assert.Contains("1.89 EUR / kg", prices);
			Assert.Contains("MB-40211 (Kitchen, main site)", prices);
			Device.Home();
		}

		[Fact]
		public void TheDetailsShowTheArticlesPictureFromTheServersImageServlet()
		{
			OpenCatalogue();
			Show(0, 0);
			// Exactly one text must start with "ImageView "; the ?. and == true together skip null
			// label texts.
			var image = Texts().Single(t => t?.StartsWith("ImageView ") == true);
			Device.Home();

			// Only the prefix and the pic parameter are checked, with pic required to sit between
			// two ampersands, so the other query parameters may come in any order.
			Assert.StartsWith("ImageView \"https://home.vendor.example/servlet/ImageServlet?", image);
			Assert.Contains("&pic=P50004&", image);
		}

		[Fact]
		public void WatchingIngredientsAndPricesAndAcknowledgingAChangeChangeTheDashboardCounts()
		{
			var data = Device.Server.Data;
			// Each ABO and EKS entry is saved with its updated flag, because the test flips those
			// flags in place and the restore must put them back; ESA entries are copied as a list.
			var saved = (data.ABO.Select(w => (w, w.updated)).ToList(), data.EKS.Select(w => (w, w.updated)).ToList(), data.ESA.ToList());
			OpenCatalogue();
			Device.Home();
			var pm = Device.App.PresentationModel;
			// The dashboard counts are taken before any change; the asserts at the end expect each
			// one to move by exactly one.
			int products = pm.ABOStatistics.watchedProductCount, prices = pm.EKSStatistics.watchedArticleCount, updates = pm.EKSStatistics.updatedArticleCount;
			int changed = pm.ABOStatistics.updatedProductCount;

			Device.Do("tap Catalogue", "wait 300");
			Show(0, 1);
			Assert.Contains("Watch ingredients", Texts());
			// The watch switch reads "off" before the tap; afterwards the server must hold an
			// ingredient watch entry for the test user and article 50004.
			Device.Do("tap off", "wait 300");
			Assert.Contains("on", Texts());
			Assert.Contains(data.ABO, w => w.usr == "anna" && w.wstId == 50004);

			Show(0, 2);
			// The price watch is switched on, then an alert limit is chosen, which the server
			// stores as limitPos 2.
			Device.Do("tap off", "wait 300", "tap any change", "wait 300", "tap Alert at 10 %", "wait 300");
			Assert.Contains("Alert at 10 %", string.Join("|", Texts()));
			Assert.Equal(2, data.ESA.Single(e => e.usr == "anna" && e.wstId == 50004).limitPos);

			Show(3, 2);
			Assert.Contains("The purchase price has changed beyond the alert limit", Texts());
			Device.Do("tap off", "wait 300");
			// Acknowledging the price change on row 3 clears the updated flag of the server's
			// price watch entry for article 50002.
			Assert.False(data.EKS.Single(w => w.usr == "anna" && w.wstId == 50002).updated);

			Device.Group("Fruit");
			Show(0, 1);
			Assert.Contains("The ingredients of this article have changed", Texts());
			Device.Do("tap off", "wait 300");
			// Skip(1) drops the first visible text; the watch label and its switch state follow
			// it.
			Assert.Equal(new[] { "Watch ingredients", "on" }, Texts().Skip(1).Take(2));

			Device.Home();
			Device.Do("wait 500");
			// The acknowledged ingredients make one update fewer, the new watches make one more
			// watched product and price, and the acknowledged price makes one price update fewer.
			Assert.Equal(changed - 1, pm.ABOStatistics.updatedProductCount);
			Assert.Equal(products + 1, pm.ABOStatistics.watchedProductCount);
			Assert.Equal(prices + 1, pm.EKSStatistics.watchedArticleCount);
			Assert.Equal(updates - 1, pm.EKSStatistics.updatedArticleCount);

			// Each saved entry gets its old updated flag back and is added again, so the server
			// data is as it was before this test.
			data.ABO.Clear(); foreach (var (w, u) in saved.Item1) { w.updated = u; data.ABO.Add(w); }
			data.EKS.Clear(); foreach (var (w, u) in saved.Item2) { w.updated = u; data.EKS.Add(w); }
			data.ESA.Clear(); data.ESA.AddRange(saved.Item3);
		}

		[Fact]
		public void AComplaintWithNothingChangedIsRefusedAndOneWithAChangeIsStored()
		{
			var complaints = Device.Server.Data.complaints;
			int before = complaints.Count;
			OpenCatalogue();
			Show(1, 1);
			// With nothing ticked, OK stays disabled and no complaint reaches the server.
			Device.Do("tap Report wrong data", "wait 300", "tap OK");
			Assert.False(Device.Find<Button>("xOkButton").IsEnabled);
			Assert.Equal(before, complaints.Count);

			Device.Do("tap Nutrients", "tap Celery", "tap OK", "wait 300");
			var c = complaints.Last();
			// The stored complaint belongs to article 50001, the row opened by Show(1, 1), and to
			// the logged-in user.
			Assert.Equal((before + 1, 50001L, "anna"), (complaints.Count, c.wstId, c.usr));
			Assert.Equal(new[] { 1 }, c.attributes);
			Assert.Equal(new[] { "1009" }, c.allergens);
			Assert.Equal("Report sent. Thank you.", Device.Find<Label>("xObservedTransactionStatusLabel").Text);
			Device.Home();
		}

		[Fact]
		public void TheManufacturersBrandShopOpensFromTheDetailsOnlyWhenItHasOne()
		{
			OpenCatalogue();
			Show(0, 0);
			// The first article has no brand shop entry; the second one has one, and tapping it
			// opens the brand's page.
			Assert.DoesNotContain("Brand shop", string.Join("|", Texts()));

			Show(1, 0);
			Device.Do("tap Brand shop: Meadowbrook", "wait 800");
			Assert.IsType<calletia.forms.PRD4LRZPage>(Device.Page);
			Assert.Equal("Meadowbrook", Device.Page.Title);
			Device.Home();
		}

		[Fact]
		public void ASwipedRowOffersTheArticlesActionsAndFindAlternativesListsTheGroupsOtherArticles()
		{
			OpenCatalogue();
			Device.Do("swipe listView 0");
			// A swiped row shows its three action buttons before the article name in the row's
			// first native line.
			Assert.StartsWith("[0] Add to basket / Add to shopping list / More / Carrots, organic", TextHost.NativeLines(Device.Find<Element>("listView")).First());

			Device.Do("tap More", "wait 600");
			Assert.Equal("menu \"\" [Add to basket] [Add to shopping list] [Copy to cold store] [Find alternatives] [Report wrong product data] [Cancel]", TextHost.Dialogs().Single());
			Device.Do("tap Find alternatives", "wait 800");
			Assert.IsType<calletia.forms.WST4SearchPage>(Device.Page);
			// The alternatives are the group's other articles; a name may appear twice, as the two
			// potato rows show.
			Assert.Equal(new[] { "Carrots, washed", "Potatoes, waxy", "Potatoes, waxy", "Red onions" }, Device.Find<calletia.forms.NativeListView2WST>("listView").Items.Select(w => w.Name));
			Device.Home();
		}
	}
}
