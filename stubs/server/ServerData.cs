// Stand-in for the vendor's server: the data it answers from (data.json), held in memory for the run.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace calletia.server
{
  /// <summary>The whole data file. Property names are the JSON names (matched case-insensitively).</summary>
  public sealed partial class ServerData {
    public List<User> users { get; set; } = new List<User>();
    /// <summary>Seconds a session may stay idle before the server ends it.</summary>
    public double sessionLifetime { get; set; } = 1800;
    /// <summary>The pages that open only for users who booked their service (page type name → service).</summary>
    public Dictionary<string, string> bookable { get; set; } = new Dictionary<string, string>();
    /// <summary>Suppliers (ELL/LIF).</summary>
    public List<Supplier> ELL { get; set; } = new List<Supplier>();
    /// <summary>Customer numbers (LKD): a user's number at one supplier.</summary>
    public List<CustomerNumber> LKD { get; set; } = new List<CustomerNumber>();
    /// <summary>Goods groups (WGR).</summary>
    public List<Group> WGR { get; set; } = new List<Group>();
    /// <summary>Articles (WST).</summary>
    public List<Article> WST { get; set; } = new List<Article>();
    /// <summary>Assortments (LST): a supplier's article lists.</summary>
    public List<Assortment> LST { get; set; } = new List<Assortment>();

    public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
    public static ServerData Load(string file) => JsonSerializer.Deserialize<ServerData>(File.ReadAllText(file), Json) ?? new ServerData();

    public User FindUser(string usr) => users.Find(u => string.Equals(u.usr, usr, System.StringComparison.OrdinalIgnoreCase));
  }

  public sealed class User {
    /// <summary>Login name (compared case-insensitively) and password (compared exactly).</summary>
    public string usr { get; set; }
    public string pwd { get; set; }
    public long USR_ID { get; set; }
    public string PerFirst { get; set; }
    public string PerLast { get; set; }
    /// <summary>Ids of the suppliers (ELL) the user has set up.</summary>
    public List<long> ELL { get; set; } = new List<long>();
    /// <summary>Ids of the user's customer numbers (LKD).</summary>
    public List<long> LKD { get; set; } = new List<long>();
    /// <summary>The services the user has booked (web app's booking page).</summary>
    public List<string> services { get; set; } = new List<string>();
  }

  public sealed class Supplier {
    public long id { get; set; }
    public string name { get; set; }
    public string name2 { get; set; }
    public string wrgcode { get; set; }
  }

  public sealed class CustomerNumber {
    public long id { get; set; }
    public string nr { get; set; }
    public string info { get; set; }
    /// <summary>The supplier (ELL/LIF id) the number belongs to.</summary>
    public long lifId { get; set; }
    /// <summary>Confirmed by the supplier (the settings page shows it as "ok", otherwise as a warning).</summary>
    public bool unlocked { get; set; }
  }

  public sealed class Group {
    public long id { get; set; }
    public string name { get; set; }
  }

  public sealed class Article {
    public long id { get; set; }
    public string name { get; set; }
    public long lifId { get; set; }
    public long wgrId { get; set; }
    public string brand { get; set; }
    public string ean { get; set; }
    /// <summary>Price per unit (PRSE), the unit (PAKE), VAT percent.</summary>
    public decimal prse { get; set; }
    public string pake { get; set; }
    public decimal mwst { get; set; }
    /// <summary>The id of the article's picture (the image servlet's pic).</summary>
    public string pic { get; set; }
  }

  public sealed class Assortment {
    public long id { get; set; }
    public string name { get; set; }
    public long lifId { get; set; }
    /// <summary>Ids of the articles (WST) in the assortment.</summary>
    public List<long> wst { get; set; } = new List<long>();
  }
}
