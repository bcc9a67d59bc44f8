// Stand-in for the vendor framework, namespace com.biz.brarivan.j2pcl.lang: only the members the app calls.
using System;
using System.Collections.Generic;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
namespace com.biz.brarivan.j2pcl.lang
{
  /// <summary>Java's Thread.sleep.</summary>
  public static class Thread {
    public static void sleep(long millis) { System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(Math.Max(0, millis))); }
  }
  /// <summary>Java's Runnable: the app's runnables declare a plain public run(), which implements this.</summary>
  public interface Runnable {
    void run();
  }
  public interface IPRDXComplainHandler {
    void OnComplain4PRDX(IList<object> beans, IDataBeanMenuActionHandler handler, IFoodAppMenueAction beanaction);
  }
  public interface IAsyncRunnableParameters {
  }
  public interface IGUIRunnableParameters {
  }
  /// <summary>Statistics of the watched ingredients (ABO): how many products are watched and how many changed.</summary>
  public class ABOStatistics {
    public int updatedProductCount { get; set; }
    public int watchedProductCount { get; set; }
    public ABOStatistics() { }
    public ABOStatistics(int updatedProductCount, int watchedProductCount) { this.updatedProductCount = updatedProductCount; this.watchedProductCount = watchedProductCount; }
    public override bool Equals(object obj) { var o = obj as ABOStatistics; return o != null && o.updatedProductCount == updatedProductCount && o.watchedProductCount == watchedProductCount; }
    public override int GetHashCode() { return updatedProductCount * 31 + watchedProductCount; }
  }
  /// <summary>Statistics of the watched purchase prices (EKS): counts and, per article, the price difference in percent and the current price.</summary>
  public class EKSStatistics {
    public int updatedArticleCount { get; set; }
    public int watchedArticleCount { get; set; }
    private readonly Dictionary<object, double[]> diffs = new Dictionary<object, double[]>();
    public EKSStatistics() { }
    public EKSStatistics(int updatedArticleCount, int watchedArticleCount) { this.updatedArticleCount = updatedArticleCount; this.watchedArticleCount = watchedArticleCount; }
    public double? getDiff4Article(object article) { lock (diffs) return article != null && diffs.TryGetValue(article, out var d) ? d[0] : (double?)null; }
    public double? getIst4Diff4Article(object article) { lock (diffs) return article != null && diffs.TryGetValue(article, out var d) ? d[1] : (double?)null; }
    public override bool Equals(object obj) { var o = obj as EKSStatistics; return o != null && o.updatedArticleCount == updatedArticleCount && o.watchedArticleCount == watchedArticleCount; }
    public override int GetHashCode() { return updatedArticleCount * 31 + watchedArticleCount; }
  }
  public class GenericGUIRunnableParameters : IGUIRunnableParameters {
    public GenericGUIRunnableParameters(object[] value) { Value = value; }
    public object[] Value { get; set; }
  }
  /// <summary>Runs an action on a worker thread of the app (FoodApp.executeThread).</summary>
  public static class BrarivanAsyncRunnable {
    public static void Execute(FoodApp app, Action<IAsyncRunnableParameters> action, IAsyncRunnableParameters parameters = null) {
      app.executeThread(new ActionRunnable(() => action(parameters)));
    }
  }
  /// <summary>Runs an action on the UI thread (FoodApp.invokeLater).</summary>
  public static class BrarivanGUIRunnable {
    public static void Execute(FoodApp app, Action<IGUIRunnableParameters> action, IGUIRunnableParameters parameters = null) {
      app.invokeLater(new ActionRunnable(() => action(parameters)));
    }
  }
  internal sealed class ActionRunnable : Runnable {
    private readonly Action _action;
    public ActionRunnable(Action action) { _action = action; }
    public void run() { _action(); }
  }
}
