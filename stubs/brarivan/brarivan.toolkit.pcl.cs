// Stand-in for the vendor framework, namespace com.biz.brarivan.toolkit.pcl: only the members the app calls.
using System;
using System.Reflection;

namespace com.biz.brarivan.toolkit.pcl
{
  /// <summary>Writes beans to parcels and reads them back as new instances (a copy of the bean).</summary>
  public static class ParcelHelper {
    private const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;
    /// <summary>Flattens the bean into a new parcel and adds that to parcels.</summary>
    public static void writeParcelable(object bean, int flags, global::com.biz.brarivan.j2pcl.util.J2CVector<object> parcels) {
      var parcel = new global::android.os.Parcel();
      if (bean != null) {
        foreach (var f in bean.GetType().GetFields(Members)) if (!f.IsInitOnly) parcel.values[f.Name] = f.GetValue(bean);
        foreach (var p in bean.GetType().GetProperties(Members)) if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0) parcel.values[p.Name] = p.GetValue(bean);
      }
      parcels.add(parcel);
    }
    /// <summary>A new instance of the type with the parcel's values.</summary>
    public static object readParcelable(Type type, global::android.os.Parcel parcel) {
      object bean = Activator.CreateInstance(type);
      foreach (var e in parcel.values) {
        var p = type.GetProperty(e.Key, Members);
        if (p != null && p.CanWrite) { p.SetValue(bean, e.Value); continue; }
        type.GetField(e.Key, Members)?.SetValue(bean, e.Value);
      }
      return bean;
    }
  }
}
