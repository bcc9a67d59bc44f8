using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using calletia.forms;
using calletia.shared;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.transactions;
using com.biz.brarivan.j2pcl.math;
using com.biz.brarivan.j2pcl.util;
using Xunit;

namespace calletia.Tests
{
	/// <summary>The article list's native rows (Android adapter and swipe list) for the beans in its model.</summary>
	public class NativeListTests
	{
		static NativeListView2WST OpenCatalogue(params WST[] beans)
		{
			Device.Home();
			Device.Do("tap Shopping lists", "type etUsername anna", "type etPassword anna2026", "wait 300");
			Device.Home();
			Device.Do("tap Catalogue", "wait 300");
			var list = Device.Find<NativeListView2WST>("listView");
			((ObservedBeanCollection<WST>)list.Items).ReplaceAll(beans);
			Device.Do("wait 100");
			return list;
		}

		static void Leave()
		{
			Device.Home();
			Device.LogOut();
		}

		static WST Article(int id, string name, double? price) => new WST { id = new BigDecimal(id), Name = name, PRSE = price };

		[Fact]
		public void EachBeanGetsANativeRowWithItsNameAndPriceAndAPickSelectsIt()
		{
			var milk = Article(8, "Milk 1 l", null);
			var list = OpenCatalogue(Article(7, "Butter 250 g", 2.49), milk);
			var rows = TextHost.NativeLines(list).ToList();
			Device.Do("pick 0 1");
			var selected = list.Selected;
			Leave();

			Assert.Equal(2, rows.Count);
			Assert.Contains(" / Butter 250 g", rows[0]);
			Assert.Contains("2.49", rows[0]);
			Assert.Contains(" / Milk 1 l", rows[1]);
			Assert.DoesNotContain("2.49", rows[1]);
			Assert.Same(milk, selected);
		}

		[Fact]
		public void TheSwipeButtonsShowTheRowsFirstTwoMenuActionsAndMoreAndSendTheTappedOneToTheList()
		{
			var butter = Article(7, "Butter 250 g", 2.49);
			var list = OpenCatalogue();
			dynamic context = ((ObservedBeanCollection<WST>)list.Items).DataBeanContext;
			var copy = new FoodAppMenueAction(2, MenuActionDescriptor.ADD_2_COLDSTORE, "action_list_2_coldstore", MenuActionType.MENU);
			var offered = new J2CVector<IFoodAppMenueAction>();
			offered.Add(new FoodAppMenueAction(1, MenuActionDescriptor.Message, "action_baskets"));
			offered.Add(copy);
			offered.Add(new FoodAppMenueAction(3, MenuActionDescriptor.Edit, "action_editekl", MenuActionType.MENU));
			offered.Add(new FoodAppMenueAction(4, MenuActionDescriptor.Remove, "action_bst_remove", MenuActionType.MENU));
			((Dictionary<BrarivanDataBeanIf, J2CList<IFoodAppMenueAction>>)context.MenuActions)[butter] = offered;
			((ObservedBeanCollection<WST>)list.Items).ReplaceAll(new[] { butter });
			Device.Do("wait 100");
			var row = TextHost.NativeLines(list).Single();

			Device.Do("tap Copy to cold store", "wait 600");
			J2CList<IFoodAppMenueAction> done;
			J2CList<BrarivanDataBeanIf> versions;
			bool modified = context.getDataBeanModifications(butter, out done, out versions);
			Leave();

			Assert.StartsWith("[0] Copy to cold store / Edit shopping list / More / Butter 250 g", row);
			Assert.DoesNotContain("Baskets", row);
			Assert.True(modified);
			Assert.Contains(copy, done);
		}
	
		[Fact]
		public void TheDetailGridShowsACellPerDetailWithItsHeaderAndTheArticlesValue()
		{
			Device.Home();
			Device.Do("tap Shopping lists", "type etUsername anna", "type etPassword anna2026", "wait 300");
			var view = All(Device.Page).OfType<BrarivanArticleDetailsCollectionView>().First();
			var details = (ObservedBrarivanArticleDetailsCollection)view.Items[0];
			details.Clear();
			var butter = new PRD("41", "Butter", false);
			butter.getGeneralInfo().Add(new PRD.GeneralInfo { ingredients = " Cream, salt " });
			details.Add(new BrarivanArticleDetail(details.DataBeanContext) { prdxtype = PRDXDetails.SECTIONHEADER, wst7type = WST7Details.NONE, PRD0 = butter, header = "Product", ColSpan = 2, RowSpan = 1 });
			details.Add(new BrarivanArticleDetail(details.DataBeanContext) { prdxtype = PRDXDetails.INGREDIENTS, wst7type = WST7Details.NONE, PRD0 = butter, header = "Ingredients", ColSpan = 1, RowSpan = 1 });
			Device.Do("wait 100");
			var lines = TextHost.NativeLines(view).ToList();
			details.Clear();
			Leave();

			Assert.Equal(new[] { "TextView \"Product\"", "TextView \"Ingredients\"", "TextView \"Cream, salt\"" }, lines);
		}

		[Fact]
		public void AShoppingListRowShowsTheListsNameAndAPickSelectsThatList()
		{
			Device.Home();
			Device.Do("tap Shopping lists", "type etUsername anna", "type etPassword anna2026", "wait 300", "tap Filter", "wait 100");
			var list = Device.Find<NativeListView2EKL>("xEKLList");
			var model = (ObservedBeanCollection<EKL>)list.Items;
			var old = model.ToList();
			var weekly = new EKL { id = new BigDecimal(91), Name = "Weekly order" };
			model.ReplaceAll(new[] { new EKL { id = new BigDecimal(90), Name = "Bakery" }, weekly });
			object picked = null;
			list.ItemSelected += (s, e) => picked = e.SelectedItem;
			Device.Do("wait 100");
			var rows = TextHost.NativeLines(list).ToList();
			Device.Do("pick xEKLList 1");
			model.ReplaceAll(old);
			Leave();

			Assert.Equal(2, rows.Count);
			Assert.StartsWith("[0] Bakery", rows[0]);
			Assert.StartsWith("[1] Weekly order", rows[1]);
			Assert.Same(weekly, picked);
		}

		[Fact]
		public void AGoodsGroupRowShowsItsArticleCountAndFollowsItsChanges()
		{
			OpenCatalogue();
			Device.Do("tap Filter", "wait 100");
			var list = Device.Find<NativeListView2WGR>("xWGRList");
			var model = (ObservedBeanCollection<WGR>)list.Items;
			var old = model.ToList();
			var dairy = new WGR { id = new BigDecimal(5), name = "Dairy", FetchCount = 12 };
			model.ReplaceAll(new[] { dairy, new WGR { id = new BigDecimal(6), name = "Bakery" } });
			Device.Do("wait 100");
			var before = TextHost.NativeLines(list).ToList();
			dairy.FetchCount = 15;
			Device.Do("wait 100");
			var after = TextHost.NativeLines(list).ToList();
			model.ReplaceAll(old);
			Leave();

			Assert.Equal(new[] { "[0] Dairy / 12", "[1] Bakery" }, before);
			Assert.Equal(new[] { "[0] Dairy / 15", "[1] Bakery" }, after);
		}

		static IEnumerable<Xamarin.Forms.Element> All(Xamarin.Forms.Element e)
		{
			yield return e;
			foreach (var c in ((Xamarin.Forms.IElementController)e).LogicalChildren)
				foreach (var d in All(c)) yield return d;
		}
	}
}
