// Stand-in for the vendor framework, namespace android.text: only the members the app calls.
namespace android.text
{
  public static class TextUtils {
    /// <summary>True for null or "".</summary>
    public static bool isEmpty(string str) { return str == null || str.Length == 0; }
  }
}
