// Stand-in for the vendor framework, namespace com.biz.brarivan.j2pcl.math: only the members the app calls.
using System;
using System.Globalization;

namespace com.biz.brarivan.j2pcl.math
{
  /// <summary>Java's BigDecimal over System.Decimal: ids and amounts of the beans. Equal when the values are equal.</summary>
  public sealed class BigDecimal : IComparable<BigDecimal> {
    public static readonly BigDecimal ZERO = new BigDecimal(0m);
    public static readonly BigDecimal ONE = new BigDecimal(1m);
    private readonly decimal _value;
    public BigDecimal(decimal value) { _value = value; }
    /// <summary>Parses a plain decimal number ("12", "-3.50").</summary>
    public BigDecimal(string value) { _value = decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture); }
    public static BigDecimal valueOf(long value) { return new BigDecimal(value); }
    public static BigDecimal valueOf(double value) { return new BigDecimal((decimal)value); }
    public long longValue() { return (long)decimal.Truncate(_value); }
    public int intValue() { return (int)decimal.Truncate(_value); }
    public double doubleValue() { return (double)_value; }
    /// <summary>The number without exponent and without trailing zeros after the point ("12", "0.5").</summary>
    public string toPlainString() { return _value.ToString("0.############################", CultureInfo.InvariantCulture); }
    public int compareTo(BigDecimal other) { return _value.CompareTo(other._value); }
    public int CompareTo(BigDecimal other) { return other == null ? 1 : compareTo(other); }
    public override bool Equals(object obj) { var o = obj as BigDecimal; return o != null && o._value == _value; }
    public override int GetHashCode() { return _value.GetHashCode(); }
    public override string ToString() { return toPlainString(); }
  }

  /// <summary>
  /// One entry of the food-inspection protocol (PresentationModel.BSP4MNCReport): what happened (EntryType), when,
  /// the text shown in the history and the ingredient it is about (null for start/completion markers).
  /// </summary>
  public class IfBSP4MNCReportEntry {
    public IfBSP4MNCReportEntry(global::com.biz.brarivan.itf.BSP4MNCReportEntryType entryType, string message, global::com.biz.brarivan.cloud.beans.BSP4MNC bean) {
      EntryType = entryType; Message = message; Bean = bean; When = DateTime.Now;
    }
    public global::com.biz.brarivan.itf.BSP4MNCReportEntryType EntryType { get; private set; }
    public string Message { get; private set; }
    public global::com.biz.brarivan.cloud.beans.BSP4MNC Bean { get; private set; }
    public DateTime When { get; set; }
    public override string ToString() { return When.ToString("t", CultureInfo.CurrentCulture) + " " + Message; }
  }
}
