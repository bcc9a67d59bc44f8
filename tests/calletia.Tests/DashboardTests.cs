/*
 * UI tests for the dashboard. They cover the statistics tiles with counts worked out from the
 * server's watch lists, the frames around those tiles, a menu entry that goes through the login,
 * and the fallback without a session. They also cover the update notification, the news and brand
 * tiles, settings kept across restarts and the food-inspection menu. Texts keeps non-empty label
 * texts from visible branches, while All returns every element in the tree. Most tests log in
 * through a helper and finish with Done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calletia.forms;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	public class DashboardTests
	{
		static List<string> Texts(Element e)
		{
			var texts = new List<string>();
			// A hidden element stops the walk for its subtree, and labels with null or empty text
			// are left out.
			if (e is VisualElement v && !v.IsVisible) return texts;
			if (e is Label l && !string.IsNullOrEmpty(l.Text)) texts.Add(l.Text);
			foreach (var c in ((IElementController)e).LogicalChildren.ToList()) texts.AddRange(Texts(c));
			return texts;
		}

		static void LogInAsAnna()
		{
			Device.LogIn();
			Device.Home();
			Device.Do("wait 500");
		}

		// Back at the dashboard, logged out; the dashboard shows again so its menu follows the logout.
		static void Done()
		{
			Device.Home();
			Device.LogOut();
			Device.Do("tap Settings");
			Device.Home();
		}

		[Fact]
		public void TheStatisticsTileShowsTheServersCountsAndATapOpensTheMatchingList()
		{
			LogInAsAnna();
			var data = Device.Server.Data;
			// Only watch entries whose article still exists on the server are counted, matching
			// the tile counts.
			var abo = data.ABO.Where(w => w.usr == "anna" && data.WST.Any(a => a.id == w.wstId)).ToList();
			var eks = data.EKS.Where(w => w.usr == "anna" && data.WST.Any(a => a.id == w.wstId)).ToList();
			var texts = Texts(Device.Page);

			Assert.Contains("Ingredient updates", texts);
			// The updated counts are bare numbers, so each check passes if any label on the page
			// shows that number.
			Assert.Contains(abo.Count(w => w.updated).ToString(), texts);
			Assert.Contains(abo.Count + " products watched", texts);
			Assert.Contains(eks.Count(w => w.updated).ToString(), texts);
			Assert.Contains(eks.Count + " prices watched", texts);
			// The ingredient search model holds as many entries as there are watched products.
			Assert.Equal(abo.Count, Device.App.PresentationModel.ABOSearchModel.size());

			Device.Do("tap Ingredient updates", "wait 500");
			Assert.IsType<PRD4ABOPage>(Device.Page);
			Assert.Equal("Updated ingredients", Device.Page.Title);

			Device.Home();
			// The tile label carries the count, so the text to tap is built from it.
			Device.Do("tap " + eks.Count + " prices watched", "wait 500");
			Assert.IsType<EKP0PrseUpdated4EKL0Page>(Device.Page);
			Done();
		}

		[Fact]
		public void TheStatisticsButtonsStandInRoundBorderedFrames()
		{
			LogInAsAnna();
			// All yields hidden elements too, so every BorderFrame on the page is found.
			var frames = Device.Page.LogicalChildren.SelectMany(All).OfType<BorderFrame>().ToList();
			// Single throws unless each frame and its content render exactly one native line. The
			// lines are read before Done, while the page is still showing.
			var lines = frames.Select(f => (AndroidHost.TextHost.NativeLines(f).Single(), AndroidHost.TextHost.NativeLines(f.Content).Single())).ToList();
			Done();

			// Four frames must hold statistics buttons, and every frame must be a round card whose
			// content has a border.
			Assert.Equal(4, frames.Count(f => f.Content is NativeStatisticsButton));
			Assert.All(lines, l => { Assert.StartsWith("CardView round ", l.Item1); Assert.StartsWith("border ", l.Item2); });
		}

		[Fact]
		public void WatchedIngredientsFromTheMenuOpenAfterTheLoginWithTheUsersIngredients()
		{
			Device.Home();
			Device.LogOut();
			// Tapping the entry while logged out shows the login page first; after the login the
			// requested page opens instead of the dashboard.
			Device.Do("tap Watched ingredients");
			Assert.IsType<LoginPage>(Device.Page);

			Device.Do("type etUsername anna", "type etPassword anna2026", "wait 500");
			Assert.IsType<PRD4ABOPage>(Device.Page);
			Assert.Equal("Watched ingredients", Device.Page.Title);
			Assert.Equal(Device.Server.Data.ABO.Count(w => w.usr == "anna"), Device.App.PresentationModel.ABOSearchModel.size());
			Done();
		}

		[Fact]
		public void WithoutASessionTheStatisticsFallBackToNoneAndATapOpensNothing()
		{
			LogInAsAnna();
			Device.LogOut();

			// Without a session the tile shows the fallback text, and tapping it leaves the
			// dashboard in place.
			Assert.Contains("No products watched", Texts(Device.Page));
			Device.Do("tap No products watched", "wait 300");
			Assert.IsType<DashBoard>(Device.Page);
			Done();
		}

		[Fact]
		public void TheUpdateNotificationShowsAfterALoginAndATapOnItBringsTheAppBack()
		{
			LogInAsAnna();
			var data = Device.Server.Data;
			int watched = data.ABO.Count(w => w.usr == "anna" && data.WST.Any(a => a.id == w.wstId));
			// The notification text combines the tile title and the number of watched products
			// that still exist on the server.
			Assert.Contains("notification: Ingredient updates / " + watched + " products watched", AndroidHost.TextHost.Notifications());

			// The home step sends the app to the background; tapping the notification resumes the
			// activity and removes the notification.
			Device.Do("home", "tap Ingredient updates");
			Assert.True(Android.App.Activity.Current.IsResumed);
			Assert.IsType<DashBoard>(Device.Page);
			Assert.DoesNotContain(AndroidHost.TextHost.Notifications(), n => n.StartsWith("notification: Ingredient updates"));
			Done();
		}

		[Fact]
		public void TheNewsTileShowsTheFeedsItemsAndATapOpensTheNewsPage()
		{
			Device.Home();
			Device.Do("wait 1000");
			// The items are expected newest first; shown keeps only label texts that are item
			// titles, in page order.
			var items = Device.Server.Data.news.items.OrderByDescending(i => i.date).ToList();
			var texts = Texts(Device.Page);
			Assert.Contains(Device.Server.Data.news.title, texts);
			var shown = texts.Where(t => items.Any(i => i.title == t)).ToList();
			Assert.Equal(items.Select(i => i.title), shown);

			// Index 1 is the second newest item, so the feed must hold at least two items.
			Device.Do("tap " + items[1].title, "wait 500");
			Assert.IsType<DashboardNewsPage>(Device.Page);
			Assert.Equal(Device.Server.Data.news.title, Device.Page.Title);
			// baseUri is a private instance field read by reflection; it must contain the item's
			// id, and fetching it must return the item's title.
			var uri = (Uri)typeof(DashboardNewsPage).GetField("baseUri", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Device.Page);
			Assert.Contains(items[1].id, uri.ToString());
			Assert.Contains(items[1].title, com.biz.brarivan.cloud.connections.ServerHttp.GetString(uri.ToString()));
			Done();
		}

		[Fact]
		public void TheBrandShopTileListsTheBrandsWithArticlesAndATapOpensTheSelectedShop()
		{
			LogInAsAnna();
			var data = Device.Server.Data;
			var model = Device.App.PresentationModel.ERZSearchModel;
			// Only brands with at least one article, sorted by name, may be in the brand model.
			var withArticles = data.brands.Where(b => data.WST.Any(w => w.brand == b.name)).Select(b => b.name).OrderBy(n => n);
			Assert.Equal(withArticles, model.List.Select(e => e.name));
			// Posters are the promoted brands with an icon among those, and they must appear in
			// the order of the server's brand list.
			var posters = data.brands.Where(b => b.promoted && !string.IsNullOrEmpty(b.icon) && withArticles.Contains(b.name)).Select(b => b.name).ToList();
			Assert.Equal(posters, Texts(Device.Page).Where(t => data.brands.Any(b => b.name == t)));

			Device.Do("tap " + posters.Last(), "wait 500");
			Assert.IsType<PRD4LRZPage>(Device.Page);
			Assert.Equal(posters.Last(), Device.Page.Title);
			// The tap also makes the brand the model's selected one.
			Assert.Equal(posters.Last(), model.Selected.name);
			Done();
		}

		[Fact]
		public void MoreAppsOpensTheVendorsAppsPage()
		{
			Device.Home();
			Device.Do("tap More apps", "wait 500");
			Assert.IsType<HomeSellyorderPage>(Device.Page);
			Assert.Equal("More apps", Device.Page.Title);
			Done();
		}

		[Fact]
		public void ASettingChangedInTheSettingsPageIsReadBackOnTheNextStart()
		{
			// A fresh temporary data directory is shared by both runs, so the second start reads
			// only what the first one stored.
			string dataHome = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "calletia-settings-" + Guid.NewGuid().ToString("N"));
			Device.Program("tap Settings\ntap External scanner (cold store)\nquit\n", dataHome);
			string next = Device.Program("tap Settings\nscreen\nquit\n", dataHome);

			// After the restart the cold-store scanner switch shows on and the basket one still
			// off. Carriage returns are removed so the comparison holds for either line ending.
			Assert.Contains("StyledLabel \"External scanner (cold store)\"\n" + "              NativeSwitch \"on\"\n" + "              StyledLabel \"External scanner (basket)\"\n" + "              NativeSwitch \"off\"", next.Replace("\r", ""));
		}

		[Fact]
		public void FoodInspectionModeSetInTheSettingsNarrowsTheModuleMenu()
		{
			Device.Home();
			Device.Do("tap Settings", "tap Food inspection mode");
			Device.Home();
			// The rows of every list view on the page plus the tab titles make up the module menu.
			var rows = Device.Page.LogicalChildren.SelectMany(All).OfType<ListView>().SelectMany(AndroidHost.TextHost.Rows).Concat(AndroidHost.TextHost.Tabs()).ToList();
			Assert.Contains("More apps", rows);
			Assert.DoesNotContain("Shopping lists", rows);

			// A second tap turns the mode off, and the full menu comes back.
			Device.Do("tap Settings", "tap Food inspection mode");
			Device.Home();
			rows = Device.Page.LogicalChildren.SelectMany(All).OfType<ListView>().SelectMany(AndroidHost.TextHost.Rows).Concat(AndroidHost.TextHost.Tabs()).ToList();
			Assert.Contains("Shopping lists", rows);
			Done();
		}

		static IEnumerable<Element> All(Element e) => new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(All));
	}
}
