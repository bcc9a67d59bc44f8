// Stand-in for the vendor framework, namespace com.biz.brarivan.j2pcl.io: only the members the app calls.
namespace com.biz.brarivan.j2pcl.io
{
  /// <summary>Java-style conversions.</summary>
  public class ConvertX {
    /// <summary>The value as text in the invariant culture ("" for null).</summary>
    public static string ToString(object value) { return global::System.Convert.ToString(value, global::System.Globalization.CultureInfo.InvariantCulture) ?? ""; }
  }
}
