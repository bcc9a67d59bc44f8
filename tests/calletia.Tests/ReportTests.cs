/*
 * Opens the reports module and checks its list of reports, the address a chosen report loads and
 * the figures in the loaded report table, before and after the filters change.
 */
using System.Linq;
using calletia.forms;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	/// <summary>The reports (job 49): the server's report list, its filters and the report pages.</summary>
	public class ReportTests
	{
		/// <summary>The rows of the report page the web view has loaded, cells joined by "|".</summary>
		static string[] Figures()
		{
			Assert.IsType<HomeSellyorderPage>(Device.Page);
			var renderer = (Xamarin.Forms.Platform.Android.WebViewRenderer)Xamarin.Forms.Platform.Android.Platform.GetRenderer(Device.Find<NativeWebView>("xWebView"));
			// Skip(1) drops the header row. Each remaining row becomes its cells' text joined by
			// '|', as in supplier|count|sum.
			return renderer.Control.Document.QuerySelectorAll("tr").Skip(1).Select(r => string.Join("|", r.Children.Select(c => c.TextContent))).ToArray();
		}

		static string Url => ((UrlWebViewSource)Device.Find<NativeWebView>("xWebView").Source).Url;

		[Fact]
		public void AReportOpensAtTheQueryOfTheChosenFiltersWithTheFiguresOfTheOrderHistory()
		{
			Device.LogIn();
			Device.Home();
			Device.Do("wait 1200", "tap Reports", "wait 300");
			Assert.IsType<BrarivanReportPage>(Device.Page);
			Assert.Equal(new[] { "Purchases", "Purchases by article", "Purchases by supplier", "Purchases by goods group", "Over time", "Purchases by month" },
				Device.Find<NativeListView4BrarivanReport>("listView").Items.Select(r => r.name));

			// A header row opens nothing.
			Device.Do("pick listView 0", "wait 500");
			Assert.IsType<BrarivanReportPage>(Device.Page);

			Device.Do("pick listView 2", "wait 1000");
			// The query id q is 24 hex digits and t is numeric, so the address is checked by
			// pattern, not by exact value.
			Assert.Matches(@"^https://m\.orders\.example/webapp/report/Report\.faces\?r=2&q=[0-9a-f]{24}&t=\d+$", Url);
			// The total row sums the supplier rows: 3+6+3 = 12 and 318.90+156.45+117.94 = 593.29.
			Assert.Equal(new[] { "Coldwater Fish Trade|3|318.90", "Meadowbrook Produce|6|156.45", "Oakridge Dairy|3|117.94", "Total|12|593.29" }, Figures());
			string all = Url;

			Device.Do("back", "wait 300", "pick xReportRANGEPicker 0", "pick xReportPERIODPicker 0", "pick xEKFPicker 0", "pick listView 2", "wait 1000");
			// After splitting on '&', part 1 is q=..., so other filters must give another query
			// id.
			Assert.NotEqual(all.Split('&')[1], Url.Split('&')[1]);
			Assert.Equal(new[] { "Coldwater Fish Trade|1|113.40", "Meadowbrook Produce|2|71.85", "Total|3|185.25" }, Figures());
			Device.Home();
			Device.LogOut();
		}
	}
}
