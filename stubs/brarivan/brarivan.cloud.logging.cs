// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.logging: only the members the app calls.
namespace com.biz.brarivan.cloud.logging
{
  /// <summary>Marks a type or member as part of the API the vendor's logging exports; it has no effect at run time.</summary>
  [global::System.AttributeUsage(global::System.AttributeTargets.All, Inherited = false)]
  public sealed class ExportingApiAttribute : global::System.Attribute {
  }
}
