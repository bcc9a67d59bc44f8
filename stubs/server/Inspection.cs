// Stand-in for the vendor's server: the food-inspection command (test protocols).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace calletia.server
{
  public sealed partial class ServerData {
    /// <summary>Submitted test protocols.</summary>
    public List<TestProtocol> MNCProtocols { get; set; } = new List<TestProtocol>();
  }

  public sealed class TestProtocol {
    public long id { get; set; }
    public string usr { get; set; }
    public string company { get; set; }
    public string email { get; set; }
    public string meal { get; set; }
    public List<string> ingredients { get; set; } = new List<string>();
    public string xml { get; set; }
  }

  public sealed partial class StandInServer {
    private void RegisterInspection() {
      commands["mncprotocol"] = q => WithSession(q, s => SubmitProtocol(s, q));
    }

    /// <summary>
    /// {sessionId, xml} → {ok, id}: stores the test protocol when it names the company, the contact's e-mail, the meal and
    /// at least one ingredient, each with its category; the id is the next protocol number. Refused as protocol_incomplete else.
    /// </summary>
    private JsonObject SubmitProtocol(Session s, JsonObject q) {
      XElement doc;
      try { doc = XElement.Parse(Str(q, "xml") ?? ""); } catch (System.Xml.XmlException) { return Refusal("bad_request"); }
      var p = new TestProtocol {
        usr = s.User.usr, company = (string)doc.Element("company")?.Attribute("name"), email = (string)doc.Element("contact")?.Attribute("email"),
        meal = (string)doc.Element("meal")?.Attribute("name"), xml = doc.ToString(),
        ingredients = doc.Elements("ingredient").Where(i => !string.IsNullOrEmpty((string)i.Attribute("mnc"))).Select(i => (string)i.Attribute("name")).ToList() };
      if (string.IsNullOrWhiteSpace(p.company) || string.IsNullOrWhiteSpace(p.email) || string.IsNullOrWhiteSpace(p.meal) || p.ingredients.Count == 0
          || p.ingredients.Count != doc.Elements("ingredient").Count()) return Refusal("protocol_incomplete");
      lock (Data.MNCProtocols) {
        p.id = Data.MNCProtocols.Select(x => x.id).DefaultIfEmpty(26000).Max() + 1;
        Data.MNCProtocols.Add(p);
      }
      var a = Ok(); a["id"] = p.id; return a;
    }
  }
}
