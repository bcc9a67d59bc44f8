// Stand-in for the vendor framework, namespace java.lang: only the members the app calls.
namespace java.lang
{
  public class Math {
  }
}
