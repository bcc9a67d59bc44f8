// Stand-in for the vendor's server: the food-inspection commands (menu categories, test protocols).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace calletia.server
{
  public sealed partial class ServerData {
    /// <summary>Menu categories (MNC) of the food inspection.</summary>
    public List<MenuCategory> MNC { get; set; } = new List<MenuCategory>();
    /// <summary>Submitted test protocols.</summary>
    public List<TestProtocol> MNCProtocols { get; set; } = new List<TestProtocol>();
  }

  public sealed class MenuCategory {
    public long id { get; set; }
    public string name { get; set; }
    public int ordinal { get; set; }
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
      commands["mncs"] = q => WithSession(q, s => MenuCategories());
      commands["mncprotocol"] = q => WithSession(q, s => SubmitProtocol(s, q));
    }

    /// <summary>{sessionId} → {ok, mnc:[{id, name, ordinal}]}: the menu categories in their order.</summary>
    private JsonObject MenuCategories() {
      var mnc = new JsonArray();
      foreach (var m in Data.MNC.OrderBy(m => m.ordinal)) mnc.Add(new JsonObject { ["id"] = m.id, ["name"] = m.name, ["ordinal"] = m.ordinal });
      var a = Ok(); a["mnc"] = mnc; return a;
    }

    /// <summary>
    /// {sessionId, xml} → {ok, id}: stores the test protocol when it names the company, the contact's e-mail, the meal and
    /// at least one ingredient of a known category; the id is the next protocol number. Refused as protocol_incomplete else.
    /// </summary>
    private JsonObject SubmitProtocol(Session s, JsonObject q) {
      XElement doc;
      try { doc = XElement.Parse(Str(q, "xml") ?? ""); } catch (System.Xml.XmlException) { return Refusal("bad_request"); }
      var p = new TestProtocol {
        usr = s.User.usr, company = (string)doc.Element("company")?.Attribute("name"), email = (string)doc.Element("contact")?.Attribute("email"),
        meal = (string)doc.Element("meal")?.Attribute("name"), xml = doc.ToString(),
        ingredients = doc.Elements("ingredient").Where(i => Data.MNC.Any(m => m.id == (long?)i.Attribute("mnc"))).Select(i => (string)i.Attribute("name")).ToList() };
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
