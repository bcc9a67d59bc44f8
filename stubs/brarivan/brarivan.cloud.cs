// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud: only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using com.biz.brarivan.android;
namespace com.biz.brarivan.cloud
{
  public interface EKSStatisticsObserver {
    void onNotifyEKSStatisticsChanged();
  }
  public interface ABOStatisticsObserver {
    void onNotifyABOStatisticsChanged();
  }
  public interface DashboardNewsObserver {
    void onNotifyDashboardNews(string feedUri, string feedTitle);
  }
  /// <summary>Commands of the PRDX (product data / news) service.</summary>
  public enum ServerEventType4FoodAppEnum {
    startPageNews
  }
  /// <summary>Fills the start intent of a service request with its command and parameters.</summary>
  public interface StartServiceCallback {
    void onStartService(global::android.content.Intent intent);
  }
  /// <summary>Shows the busy indicator of the current page while data is loading.</summary>
  public class MyProgressHandler {
    public bool Visible { get; private set; }
    public virtual void toggleProgress(bool visible) {
      Visible = visible;
      Device.BeginInvokeOnMainThread(() => {
        Page page = Application.Current?.MainPage;
        while (page is NavigationPage nav && nav.CurrentPage != null && nav.CurrentPage != page) page = nav.CurrentPage;
        if (page != null) page.IsBusy = Visible;
      });
    }
  }
  /// <summary>
  /// The navigation engine: a stack of pages over a Xamarin.Forms NavigationPage. Pages are built
  /// from their type through the public ctor(Intent); each entry keeps the intent it was opened with.
  /// </summary>
  public class RootFrame {
    /// <summary>One page of the stack and the intent it was opened with.</summary>
    public class PageStackEntry {
      public PageStackEntry(Type sourcePageType, global::android.content.Intent parameter, Page page) { SourcePageType = sourcePageType; Parameter = parameter; Page = page; }
      public Type SourcePageType { get; private set; }
      public global::android.content.Intent Parameter { get; private set; }
      public Page Page { get; private set; }
    }
    private readonly NavigationPage _navigationPage;
    private readonly List<PageStackEntry> _entries = new List<PageStackEntry>();

    public RootFrame(NavigationPage navigationPage, Type rootType, global::android.content.Intent rootIntent, FoodApp app) {
      _navigationPage = navigationPage;
      RootType = rootType;
      RootIntent = rootIntent;
      // Pages popped by the platform (back button, navigation bar) leave the stack here too.
      _navigationPage.Popped += (s, e) => _entries.RemoveAll(x => ReferenceEquals(x.Page, e.Page));
      _navigationPage.PoppedToRoot += (s, e) => { if (_entries.Count > 1) _entries.RemoveRange(1, _entries.Count - 1); };
      push(rootType, rootIntent);
    }
    public Type RootType { get; private set; }
    public global::android.content.Intent RootIntent { get; private set; }
    /// <summary>The page on top of the stack.</summary>
    public Page Content { get { return _entries.Count > 0 ? _entries[_entries.Count - 1].Page : null; } }
    /// <summary>All pages of the stack, root first, the current page last.</summary>
    public IList<PageStackEntry> BackStack { get { return _entries.AsReadOnly(); } }
    public int BackStackDepth { get { return _entries.Count; } }

    /// <summary>Opens a page of the given type on top of the stack.</summary>
    public bool Navigate(Type type, global::android.content.Intent intent, FoodApp app) {
      Page parent = Content, page = push(type, intent);
      // The page below hears of the sub page it opened (the app's OnSubIntentStarted), so it can hand on its transactions.
      MethodInfo told = parent?.GetType().GetMethod("OnSubIntentStarted");
      if (page != null && told != null && told.GetParameters()[0].ParameterType.IsInstanceOfType(page)) told.Invoke(parent, new object[] { page, intent });
      return page != null;
    }
    /// <summary>Goes back to the root page.</summary>
    public void ClearToRoot() {
      if (_navigationPage.Navigation.NavigationStack.Count > 1) _navigationPage.PopToRootAsync(false);
      if (_entries.Count > 1) _entries.RemoveRange(1, _entries.Count - 1);
    }
    /// <summary>Goes back to the root page and opens the given page on top of it (the root itself when type is the root type).</summary>
    public bool ClearToRoot(Type type, global::android.content.Intent intent, FoodApp app) {
      ClearToRoot();
      if (type == null || type == RootType) return true;
      return push(type, intent) != null;
    }
    /// <summary>Closes the given page when it is the current one and not the root.</summary>
    public void OnGoBack(object page) {
      if (_entries.Count <= 1 || page == null || !ReferenceEquals(_entries[_entries.Count - 1].Page, page)) return;
      _entries.RemoveAt(_entries.Count - 1);
      if (ReferenceEquals(_navigationPage.CurrentPage, page)) _navigationPage.PopAsync(false);
    }

    private Page push(Type type, global::android.content.Intent intent) {
      Page page = createPage(type, intent);
      if (page == null) return null;
      _entries.Add(new PageStackEntry(type, intent, page));
      _navigationPage.PushAsync(page, false);
      return page;
    }
    private static Page createPage(Type type, global::android.content.Intent intent) {
      if (type == null || !typeof(Page).IsAssignableFrom(type)) return null;
      ConstructorInfo ctor = type.GetConstructor(new[] { typeof(global::android.content.Intent) });
      try {
        if (ctor != null) return (Page)ctor.Invoke(new object[] { intent });
        return (Page)Activator.CreateInstance(type);
      } catch (TargetInvocationException e) when (e.InnerException != null) {
        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        throw;
      }
    }
  }
}
