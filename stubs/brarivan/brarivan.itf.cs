// Stand-in for the vendor framework, namespace com.biz.brarivan.itf: only the members the app calls.
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.j2pcl.math;

namespace com.biz.brarivan.itf
{
  /// <summary>Protocol entry: the food inspection was (re)started.</summary>
  public class BSP4MNCReportStartedMessage : IfBSP4MNCReportEntry {
    public BSP4MNCReportStartedMessage(string message) : base(BSP4MNCReportEntryType.ReportStarted, message, null) { }
  }
  /// <summary>
  /// A position bean whose row can be hidden from the list (Hidden); the base of the food-inspection entries (BSP4MNC)
  /// and the placeholder bean the dialogs get when no entry is chosen.
  /// </summary>
  public class HidingSelectableBean : global::com.biz.brarivan.cloud.beans.BSP {
    public HidingSelectableBean() { }
    public bool Hidden { get; set; }
  }
  /// <summary>An article bean that stands for an article of type T1 and shows its name.</summary>
  public interface DefaultArticleBean<T1> {
    string Name { get; }
  }
  /// <summary>Protocol entry: the user complained about an ingredient.</summary>
  public class BSP4MNCReportEntryComplainReported : IfBSP4MNCReportEntry {
    public BSP4MNCReportEntryComplainReported(BSP4MNC bean, string message) : base(BSP4MNCReportEntryType.ComplainReported, message, bean) { }
  }
  /// <summary>The kinds of protocol entries.</summary>
  public sealed class BSP4MNCReportEntryType {
    public static readonly BSP4MNCReportEntryType ReportStarted = new BSP4MNCReportEntryType("ReportStarted");
    public static readonly BSP4MNCReportEntryType ReportCompleted = new BSP4MNCReportEntryType("ReportCompleted");
    public static readonly BSP4MNCReportEntryType ComplainReported = new BSP4MNCReportEntryType("ComplainReported");
    private readonly string _name;
    private BSP4MNCReportEntryType(string name) { _name = name; }
    public override string ToString() { return _name; }
  }
}
