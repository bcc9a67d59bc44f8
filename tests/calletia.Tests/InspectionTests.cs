/*
 * UI tests for food inspection. They cover adding ingredients from the catalogue, by scan or by
 * hand, the protocol's allergen and additive grids, declaration errors, the checked company, the
 * rules for submitting and manual allergens with a complaint. Mode switches food-inspection mode
 * through Settings, and Open logs in through the module menu and clears any leftover list. Leave
 * turns the mode off again. Each test reads its values before Leave and asserts afterwards, so the
 * mode is switched back even when an assert fails.
 */
using System.Linq;
using AndroidHost;
using calletia.forms;
using Xamarin.Forms;
using Xunit;

namespace calletia.Tests
{
	/// <summary>Food inspection (jobs 40-48), in food-inspection mode, through the module menu.</summary>
	public class InspectionTests
	{
		static void Mode(bool on)
		{
			// The dashboard offers Log out outside food-inspection mode only.
			if (on) Device.LogOut();
			Device.Home();
			Device.Do("tap Settings");
			// The preference is read as a string that defaults to "false". The toggle is tapped
			// only when it differs from the wanted mode, so two calls with the same value keep the
			// mode.
			if ((Device.App.PresentationModel.getPrefString("i.foodapp.app.mode.food.inspection", "false") == "true") != on) Device.Do("tap Food inspection mode");
			Device.Home();
			// Logging out comes only after the mode is off again.
			if (!on) Device.LogOut();
		}

		static void Open()
		{
			Mode(true);
			Device.Do("tap Food inspection", "type etUsername anna", "type etPassword anna2026", "wait 1200");
			Assert.IsType<BSP4MNCPage>(Device.Page);
			// Each test starts with an empty inspection list.
			if (Rows().Length > 0) Device.Do("tap [Tabbar_select]", "tap Clear inspection list", "tap Clear", "wait 300");
		}

		static void Leave() => Mode(false);

		static string[] Rows() => TextHost.NativeLines(Device.Find<NativeListView2BSP4MNC>("nativeListView2BSP")).ToArray();

		static void AddByHand(string name)
		{
			// Picks the second category and types the name; the first test expects this category
			// to read "Soup" in the row.
			Device.Do("tap [Tabbar_select]", "tap Add ingredient manually", "wait 300", "pick xMNCPicker 1", "type xMNCIngredientNameEntry " + name, "wait 300");
		}

		[Fact]
		public void AnIngredientFoundInTheCatalogueAndOneAddedByHandAreOnTheListAndTheCategoryCanBeChanged()
		{
			Open();
			Device.Do("type xSearchBar carrots", "wait 500");
			Assert.IsType<WST4MNCPage>(Device.Page);
			// Add to list puts the found article on the list, and back returns to the inspection
			// list.
			Device.Do("tap Add to list", "wait 700", "back", "wait 300");
			AddByHand("Basil pesto");
			var rows = Rows();
			Device.Do("tap More", "wait 700", "tap Select menu category", "wait 300", "tap Dessert", "wait 700");
			// The category is read from the model's first entry after Dessert was chosen from the
			// More menu.
			var changed = Device.App.PresentationModel.BSP4FISearchModel.List[0].quickOrderGrpName;
			Leave();

			Assert.Equal(2, rows.Length);
			Assert.Contains("Carrots, organic", rows[0]);
			Assert.Contains("Basil pesto", rows[1]);
			Assert.Contains("Soup", rows[1]);
			Assert.Equal("Dessert", changed);
		}

		[Fact]
		public void AScannedArticleBringsItsAllergensAndAdditivesIntoTheProtocolWithoutOpeningItsDetails()
		{
			Open();
			// Filter opens the protocol side, where the grids show the scanned article's allergens
			// and additives without its details ever being opened.
			Device.Do("tap [Tabbar_camera]", "wait 300", "scan 4000000501169", "wait 700", "tap Add to list", "wait 700", "back", "wait 300", "tap Filter");
			var allergens = Device.Find<Grid>("xPageAllergensPRDXGrid").Children.OfType<Label>().Select(l => l.Text).ToList();
			var additives = Device.Find<Grid>("xPageAdditivesGrid").Children.OfType<Label>().Select(l => l.Text).ToList();
			Leave();

			Assert.Contains("Celery", allergens);
			Assert.Contains("E211", additives);
		}

		[Fact]
		public void TheDeclarationErrorsAreTickedByNameWithARemarkAndShowInTheProtocol()
		{
			Open();
			Device.Do("tap Filter", "tap xLabelDeclarationErrorsOnMenu", "wait 300", "tap Nutrients", "tap Milk", "type Remark Pesto tastes of peanuts", "tap Save", "wait 300");
			string errors = Device.Find<Label>("xLabelDeclarationErrorsOnMenu").Text;
			Leave();

			// The remark comes first, followed by each ticked item in parentheses, all joined by
			// "; ".
			Assert.Equal("Pesto tastes of peanuts; (Nutrients); (Milk)", errors);
		}

		[Fact]
		public void TheCompanyNeedsFiveCharactersAndAValidEMailAndIsKept()
		{
			Open();
			Device.Do("tap Filter", "tap xLabelCompanySummary", "wait 300", "key xMNCIngredientEditEKFAddress4CompanyEntry Bob", "key xMNCIngredientEditEKFAddress4EMAILEntry anna@bistro.example");
			// OK stays disabled for a company name under five characters and again for the
			// incomplete address.
			bool shortName = Device.Find<Button>("xOkButton").IsEnabled;
			Device.Do("key xMNCIngredientEditEKFAddress4CompanyEntry Bistro Anna", "key xMNCIngredientEditEKFAddress4EMAILEntry anna@bistro");
			bool badMail = Device.Find<Button>("xOkButton").IsEnabled;
			Device.Do("key xMNCIngredientEditEKFAddress4EMAILEntry anna@bistro.example", "tap OK", "wait 300");
			// The company is kept as a preference and shown on the summary label.
			string company = Device.App.getPreference("i.foodapp.bsp4mnc.controlled.company.name");
			string summary = Device.Find<Label>("xLabelCompanySummary").Text;
			Leave();

			Assert.False(shortName);
			Assert.False(badMail);
			Assert.Equal("Bistro Anna", company);
			Assert.Equal("Bistro Anna", summary);
		}

		[Fact]
		public void SubmitStaysDisabledUntilTheProtocolIsCompleteThenTheServerGivesItAnId()
		{
			Open();
			AddByHand("Basil pesto");
			Device.Do("tap Filter");
			// Submit stays disabled with only an ingredient, and still with the company set but no
			// meal. The meal dialog's OK stays disabled for a four-letter name, and only a saved
			// longer name enables submit.
			bool empty = Device.Find<Button>("xBtnSubmitTestProtocol").IsEnabled;
			Device.Do("tap xLabelCompanySummary", "wait 300", "key xMNCIngredientEditEKFAddress4CompanyEntry Bistro Lea", "key xMNCIngredientEditEKFAddress4EMAILEntry anna@bistro.example", "tap OK", "wait 300");
			bool noMeal = Device.Find<Button>("xBtnSubmitTestProtocol").IsEnabled;
			Device.Do("tap xLabelRecipeSummary", "wait 300", "key xMNCIngredientEditRecipe4NameEntry Stew");
			bool shortMeal = Device.Find<Button>("xOkButton").IsEnabled;
			Device.Do("key xMNCIngredientEditRecipe4NameEntry Pasta Genovese", "tap Save", "wait 300");
			bool complete = Device.Find<Button>("xBtnSubmitTestProtocol").IsEnabled;
			Device.Do("tap xBtnSubmitTestProtocol", "wait 300", "tap OK", "wait 1500");
			// The id of the server's last protocol must appear on screen; with no protocol the
			// search falls back to the text "none".
			var id = TextHost.Find(Device.Server.Data.MNCProtocols.LastOrDefault()?.id.ToString() ?? "none");
			Leave();

			Assert.False(empty);
			Assert.False(noMeal);
			Assert.False(shortMeal);
			Assert.True(complete);
			Assert.NotNull(id);
		}

		[Fact]
		public void AllergensSetByHandAndAComplaintGoIntoTheProtocolAndClearingStartsANewOne()
		{
			Open();
			AddByHand("Basil pesto");
			// One allergen switch is turned on and the editor is closed through its glass pane;
			// the report then ticks Nutrients.
			Device.Do("tap More", "wait 700", "tap Edit allergens", "wait 300", "tap off", "tap xMNCEditAllergensGlassPane", "wait 300");
			Device.Do("tap Report wrong product data", "wait 700", "tap Nutrients", "tap xOkButton", "wait 300", "tap Filter");
			var manual = TextHost.Find("Allergens (manual)");
			var complained = TextHost.Find("Wrong product data reported: Basil pesto");
			Device.Do("tap [Tabbar_select]", "tap Clear inspection list", "tap Clear", "wait 300");
			var cleared = Rows();
			// After clearing, the complaint entry is expected to be gone, so the fallback finds
			// the start entry of the new protocol.
			var history = TextHost.Find("Wrong product data reported: Basil pesto") ?? TextHost.Find("Test protocol started");
			Leave();

			Assert.NotNull(manual);
			Assert.NotNull(complained);
			Assert.Empty(cleared);
			Assert.Equal("Test protocol started", ((Label)history).Text);
		}
	}
}
