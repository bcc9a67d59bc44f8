using System.Collections.Generic;
using System.Collections.Specialized;

using Android.Content;
using Android.Support.Design.Widget;
using Android.Views;

using Xamarin.Forms;
using com.biz.brarivan.android;
using calletia.forms;
using calletia.ios;

namespace calletia.Droid
{
	/// <summary>
	/// The dashboard's tab control: one native tab per module of the first and second module collections, following
	/// their changes. A tab tap starts its module through the DashBoard at the root of the navigation page; the tabs
	/// show while that root page is the current one.
	/// </summary>
	public class TabControlLayout : TabLayout, ITabControlLayout
	{
		private readonly List<ICalleTiaActivity> tabModules = new List<ICalleTiaActivity>();
		private ObservedCalleTiaModuleCollection modules1;
		private ObservedCalleTiaModuleCollection modules2;
		private NavigationPage navigationPage;

		public TabControlLayout(Context context) : base(context) {
			TabSelected += (sender, e) => OnTabClicked(e.Tab);
			TabReselected += (sender, e) => OnTabClicked(e.Tab);
		}

		public void setPingModules(ObservedCalleTiaModuleCollection modules1, ObservedCalleTiaModuleCollection modules2, ObservedCalleTiaModuleCollection modules3) {
			if (this.modules1 != null) {
				this.modules1.CollectionChanged -= OnModulesChanged;
				this.modules2.CollectionChanged -= OnModulesChanged;
			}
			this.modules1 = modules1;
			this.modules2 = modules2;
			modules1.CollectionChanged += OnModulesChanged;
			modules2.CollectionChanged += OnModulesChanged;
			refreshTabs();
		}

		public void initEventsFor(NavigationPage navigationPage) {
			this.navigationPage = navigationPage;
			navigationPage.Pushed += OnNavigationChanged;
			navigationPage.Popped += OnNavigationChanged;
			navigationPage.PoppedToRoot += OnNavigationChanged;
		}

		void OnModulesChanged(object sender, NotifyCollectionChangedEventArgs e) {
			refreshTabs();
		}

		void OnNavigationChanged(object sender, NavigationEventArgs e) {
			Visibility = (navigationPage.CurrentPage == navigationPage.RootPage) ? ViewStates.Visible : ViewStates.Gone;
		}

		void refreshTabs() {
			RemoveAllTabs();
			tabModules.Clear();
			foreach (ObservedCalleTiaModuleCollection modules in new[] { modules1, modules2 }) {
				foreach (ICalleTiaActivity module in modules) {
					tabModules.Add(module);
					AddTab(NewTab().SetText(((CalleTiaActivity)module).Title), false);
				}
			}
		}

		void OnTabClicked(Tab tab) {
			DashBoard dashBoard = navigationPage.RootPage as DashBoard;
			if (dashBoard != null) {
				dashBoard.showModule(tabModules[tab.Position]);
			}
		}
	}
}
