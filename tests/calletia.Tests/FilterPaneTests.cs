/*
 * UI tests for the filter pane of the article lists. Toggling the pane slides the details aside,
 * and the open state is stored as a preference that the next list reuses. Scrolling to the end
 * loads the server's next page, and the extended search pane fills its pickers and group list from
 * the server. Each test collects its values first, then goes home and logs out, and asserts only
 * afterwards, so a failing assert never leaves the session open.
 */
using System.Linq;
using calletia.forms;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	/// <summary>The filter pane of an article list (job 52): in the split view the details pane slides aside to uncover it.</summary>
	public class FilterPaneTests
	{
		static void OpenCatalogue()
		{
			Device.Home(keepPane: true);
			Device.Do("wait 1200", "tap Catalogue", "wait 800");
			Assert.IsType<WST4WGRPage>(Device.Page);
		}

		static void LogIn()
		{
			Device.LogIn();
		}

		static bool PaneOpen()
		{
			var details = All(Device.Page).OfType<BrarivanArticleDetailPane>().Single();
			// The pane counts as open when the details pane is shifted right, that is, when
			// TranslationX is above 0.
			return details.TranslationX > 0;
		}

		/// <summary>
		/// The open state is stored as a string under this key; "true" means open.
		/// </summary>
		static string Stored() => Device.App.getPreference("i.foodapp.articles.navigation.pane.open");

		[Fact]
		public void TheFilterButtonSlidesTheDetailsAsideAndTheOpenStateIsKeptForTheNextList()
		{
			LogIn();
			OpenCatalogue();
			bool before = PaneOpen();
			Device.Do("tap Filter", "wait 400");
			bool toggled = PaneOpen(), stored = Stored() == "true";
			OpenCatalogue();
			bool reopened = PaneOpen();
			Device.Do("tap Filter", "wait 400");
			bool back = PaneOpen(), storedBack = Stored() == "true";
			Device.Home();
			Device.LogOut();

			// The toggle must flip the state and the preference must follow it. The reopened list
			// must start in that state, and a second toggle must restore the starting state.
			Assert.NotEqual(before, toggled);
			Assert.Equal(toggled, stored);
			Assert.Equal(toggled, reopened);
			Assert.Equal(before, back);
			Assert.Equal(before, storedBack);
		}

		[Fact]
		public void ScrollingToTheEndOfTheListBringsTheServersNextPage()
		{
			LogIn();
			OpenCatalogue();
			Device.Do("tap Filter", "pick xELLPicker 1", "pick xLSTPicker 1", "wait 300");
			string[] Rows() => Device.Find<NativeListView2WST>("listView").Items.Select(w => w.Name).ToArray();
			var first = Rows();
			Device.Do("scroll listView", "wait 500");
			var all = Rows();
			Device.Home();
			Device.LogOut();

			// The first page holds 20 rows; scrolling appends the remaining four and leaves the
			// first 20 unchanged.
			Assert.Equal(20, first.Length);
			Assert.Equal(first, all.Take(20));
			Assert.Equal(new[] { "Squid rings, frozen", "Swordfish steaks", "Trout, smoked", "Tuna loin, frozen" }, all.Skip(20));
		}

		[Fact]
		public void TheExtendedSearchsPaneListsTheServersBrandsSuppliersAndGroupsAndABrandOrGroupNarrowsTheResults()
		{
			LogIn();
			OpenCatalogue();
			Device.Do("tap Filter");
			// The supplier is picked by the index of its name in the picker, not by a fixed
			// position.
			Device.Do("pick xELLPicker " + Device.Find<Picker>("xELLPicker").Items.IndexOf("Meadowbrook Produce"), "tap Filter", "type xSearchBar meadowbrook", "tap [Tabbar_select]", "tap Extended search", "wait 300", "tap Filter");
			string[] Rows() => Device.Find<NativeListView2WST>("listView").Items.Select(w => w.Name).ToArray();
			var brands = Device.Find<Picker>("xLRZPicker").Items.ToArray();
			int suppliers = Device.Find<Picker>("xELLPicker").Items.Count;
			var groups = AndroidHost.TextHost.NativeLines(Device.Find<Element>("xWGRList")).ToArray();
			var all = Rows();
			Device.Do("pick xLRZPicker 0", "wait 300");
			var brand = Rows();
			Device.Do("pick xWGRList 1", "wait 300");
			var fruit = Rows();
			Device.Home();
			Device.LogOut();

			Assert.Equal(new[] { "Meadowbrook" }, brands);
			Assert.Equal(3, suppliers);
			// Each group line shows the name and the number of articles, for example 4 vegetables.
			Assert.Equal(new[] { "[0] Vegetables / 4", "[1] Fruit / 1" }, groups);
			Assert.Equal(new[] { "Apples, Elstar", "Carrots, organic", "Carrots, washed", "Potatoes, waxy", "Red onions" }, all);
			// The brand narrows the five results to four, and the group then narrows those to one.
			Assert.Equal(new[] { "Apples, Elstar", "Carrots, washed", "Potatoes, waxy", "Red onions" }, brand);
			Assert.Equal(new[] { "Apples, Elstar" }, fruit);
		}

		static System.Collections.Generic.IEnumerable<Element> All(Element e) => new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(All));
	}
}
