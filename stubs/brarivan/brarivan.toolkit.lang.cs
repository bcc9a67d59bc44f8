// Stand-in for the vendor framework, namespace com.biz.brarivan.toolkit.lang: only the members the app calls.
namespace com.biz.brarivan.toolkit.lang
{
  /// <summary>The logged-in user: login name and password, the user's id and first/last name.</summary>
  public class UserCredentials {
    public UserCredentials() { }
    public UserCredentials(string usr, string pwd) { this.usr = usr; this.pwd = pwd; }
    public string usr { get; set; }
    public string pwd { get; set; }
    public global::com.biz.brarivan.j2pcl.math.BigDecimal USR_ID { get; set; }
    public string PerFirst { get; set; }
    public string PerLast { get; set; }
  }
}
