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
			Device.Home();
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
			return details.TranslationX > 0;
		}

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

			Assert.Equal(20, first.Length);
			Assert.Equal(first, all.Take(20));
			Assert.Equal(new[] { "Squid rings, frozen", "Swordfish steaks", "Trout, smoked", "Tuna loin, frozen" }, all.Skip(20));
		}

		static System.Collections.Generic.IEnumerable<Element> All(Element e) => new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(All));
	}
}
