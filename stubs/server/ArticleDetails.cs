// Stand-in for the vendor's server: article details (product data as PRDX XML, the user's price watches per customer
// number, the ingredients watch), watching ingredients and prices with an alert limit, acknowledging changes, and
// complaints about product data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace calletia.server
{
  public sealed partial class StandInServer {
    /// <summary>The price-alert limits offered (texts) and their percentages; entry 0 alerts on any change.</summary>
    public static readonly string[] Limits = { "any change", "5 %", "10 %", "20 %" };
    private static readonly double[] LimitPercents = { 0, 5, 10, 20 };

    private void RegisterArticleDetails() {
      commands["articleDetails"] = q => WithSession(q, s => Details(s, q));
      commands["watch"] = q => WithSession(q, s => SetWatch(s, q));
      commands["acknowledge"] = q => WithSession(q, s => Acknowledge(s, q));
      commands["complain"] = q => WithSession(q, s => Complain(s, q));
    }

    private Article VisibleArticle(Session s, JsonObject q) {
      long? id = Num(q, "wstId");
      return Data.WST.FirstOrDefault(w => w.id == id && s.User.ELL.Contains(w.lifId));
    }
    private static bool Mine(Session s, Watch w, Article a) => w.wstId == a.id && string.Equals(w.usr, s.User.usr, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// {sessionId, wstId} → {ok, prdx, erzId, erzName, abo:{updated}|null, eks:[{lkdId, nr, info, ist, soll?, limitPos}], limits}: the
    /// article's product data as PRDX XML (manufacturer = the brand shop of its brand), whether the user watches its ingredients, and
    /// per customer number of the user at its supplier the current price and, when watched, the watched price and alert limit.
    /// </summary>
    private JsonObject Details(Session s, JsonObject q) {
      var a = VisibleArticle(s, q);
      if (a == null) return Refusal("unknown_article");
      Data.PRDX.TryGetValue(a.id.ToString(CultureInfo.InvariantCulture), out var p);
      var erz = Data.brands.FirstOrDefault(b => b.name == a.brand);
      var ok = Ok();
      if (p != null) ok["prdx"] = Prdx(a, p, erz).ToString(SaveOptions.DisableFormatting);
      var abo = Data.ABO.FirstOrDefault(w => Mine(s, w, a));
      ok["abo"] = abo == null ? null : new JsonObject { ["updated"] = abo.updated };
      var eks = new JsonArray();
      bool watched = Data.EKS.Any(w => Mine(s, w, a));
      foreach (var k in Data.LKD.Where(k => k.lifId == a.lifId && k.unlocked && s.User.LKD.Contains(k.id))) {
        var e = new JsonObject { ["lkdId"] = k.id, ["nr"] = k.nr, ["info"] = k.info, ["ist"] = a.prse, ["limitPos"] = 0 };
        var esa = Data.ESA.FirstOrDefault(x => x.wstId == a.id && string.Equals(x.usr, s.User.usr, StringComparison.OrdinalIgnoreCase));
        if (watched) { e["soll"] = esa?.soll ?? a.prse; e["limitPos"] = esa?.limitPos ?? 0; e["limitPercent"] = LimitPercents[esa?.limitPos ?? 0]; }
        eks.Add(e);
      }
      ok["eks"] = eks;
      var limits = new JsonArray();
      foreach (var l in Limits) limits.Add(l);
      ok["limits"] = limits;
      return ok;
    }

    private static XElement Prdx(Article a, ProductData p, Brand erz) {
      var prd = new XElement("PRD", new XAttribute("lifId", a.lifId));
      if (a.pic != null) prd.Add(new XAttribute("picId", a.pic));
      if (erz != null) { prd.Add(new XAttribute("erzId", erz.id), new XAttribute("erzName", erz.name)); }
      prd.Add(new XElement("BaseInfo", new XAttribute("identification", a.ean ?? ""), new XAttribute("name", a.name), new XAttribute("manufacturer", p.manufacturer ?? ""), new XAttribute("brand", a.brand ?? "")));
      prd.Add(new XElement("GeneralInfo", new XAttribute("ingredients", p.ingredients ?? ""), new XAttribute("storageInstruction", p.storage ?? ""), new XAttribute("commonInfo", p.info ?? "")));
      foreach (var x in p.allergens) prd.Add(new XElement("Allergen", new XAttribute("id", x.id), new XAttribute("shortName", x.name), new XAttribute("name", x.name), new XAttribute("flag", x.contained ? 0 : 1)));
      foreach (var x in p.additives) prd.Add(new XElement("Additive", new XAttribute("additiveShort", x.code), new XAttribute("additiveName", x.name)));
      foreach (var x in p.nutrients) prd.Add(new XElement("Nutrient", new XAttribute("euName", x.name), new XAttribute("unit", x.unit), new XAttribute("value", x.value.ToString(CultureInfo.InvariantCulture))));
      return prd;
    }

    /// <summary>
    /// {sessionId, wstId, kind: ABO|EKS, on, limitPos?} → {ok}: starts or ends watching the article's ingredients (ABO) or price (EKS, the
    /// current price becomes the watched one; limitPos chooses the alert limit, also of a running watch).
    /// </summary>
    private JsonObject SetWatch(Session s, JsonObject q) {
      var a = VisibleArticle(s, q);
      if (a == null) return Refusal("unknown_article");
      bool eks = Str(q, "kind") == "EKS", on = q["on"] is JsonValue v && v.TryGetValue(out bool b) && b;
      var list = eks ? Data.EKS : Data.ABO;
      var w = list.FirstOrDefault(x => Mine(s, x, a));
      if (!on) { list.Remove(w); if (eks) Data.ESA.RemoveAll(x => x.wstId == a.id && x.usr == s.User.usr); return Ok(); }
      if (w == null) list.Add(new Watch { usr = s.User.usr, wstId = a.id });
      if (eks) {
        var esa = Data.ESA.FirstOrDefault(x => x.wstId == a.id && x.usr == s.User.usr);
        if (esa == null) Data.ESA.Add(esa = new PriceAlert { usr = s.User.usr, wstId = a.id, soll = a.prse });
        int pos = (int)(Num(q, "limitPos") ?? esa.limitPos);
        if (pos < 0 || pos >= Limits.Length) return Refusal("bad_limit");
        esa.limitPos = pos;
      }
      return Ok();
    }

    /// <summary>{sessionId, wstId, kind: ABO|EKS} → {ok}: the user has seen the change; a price watch goes on from the current price.</summary>
    private JsonObject Acknowledge(Session s, JsonObject q) {
      var a = VisibleArticle(s, q);
      bool eks = Str(q, "kind") == "EKS";
      var w = a == null ? null : (eks ? Data.EKS : Data.ABO).FirstOrDefault(x => Mine(s, x, a));
      if (w == null) return Refusal("not_watched");
      w.updated = false;
      var esa = Data.ESA.FirstOrDefault(x => x.wstId == a.id && x.usr == s.User.usr);
      if (eks && esa != null) esa.soll = a.prse;
      return Ok();
    }

    /// <summary>{sessionId, wstId, attributes:[1 nutrients|2 allergens|3 additives|4 allergen codes], allergens:[ids], remark} → {ok}: stores the complaint.</summary>
    private JsonObject Complain(Session s, JsonObject q) {
      var a = VisibleArticle(s, q);
      if (a == null) return Refusal("unknown_article");
      var c = new Complaint { usr = s.User.usr, wstId = a.id, remark = Str(q, "remark") };
      foreach (var n in q["attributes"] as JsonArray ?? new JsonArray()) c.attributes.Add((int)n);
      foreach (var n in q["allergens"] as JsonArray ?? new JsonArray()) c.allergens.Add((string)n);
      if (c.attributes.Count == 0 && c.allergens.Count == 0 && string.IsNullOrWhiteSpace(c.remark)) return Refusal("nothing_complained");
      Data.complaints.Add(c);
      return Ok();
    }
  }

  public sealed partial class ServerData {
    /// <summary>Product data of the articles, keyed by article id.</summary>
    public Dictionary<string, ProductData> PRDX { get; set; } = new Dictionary<string, ProductData>();
    /// <summary>The price alerts of the users' price watches: the watched price and the alert limit.</summary>
    public List<PriceAlert> ESA { get; set; } = new List<PriceAlert>();
    /// <summary>The complaints about product data the users sent.</summary>
    public List<Complaint> complaints { get; set; } = new List<Complaint>();
  }

  public sealed class ProductData {
    public string manufacturer { get; set; }
    public string ingredients { get; set; }
    public string storage { get; set; }
    public string info { get; set; }
    public List<AllergenData> allergens { get; set; } = new List<AllergenData>();
    public List<AdditiveData> additives { get; set; } = new List<AdditiveData>();
    public List<NutrientData> nutrients { get; set; } = new List<NutrientData>();
  }
  public sealed class AllergenData { public string id { get; set; } public string name { get; set; } public bool contained { get; set; } }
  public sealed class AdditiveData { public string code { get; set; } public string name { get; set; } }
  public sealed class NutrientData { public string name { get; set; } public string unit { get; set; } public decimal value { get; set; } }
  public sealed class PriceAlert { public string usr { get; set; } public long wstId { get; set; } public decimal soll { get; set; } public int limitPos { get; set; } }
  public sealed class Complaint {
    public string usr { get; set; }
    public long wstId { get; set; }
    public List<int> attributes { get; set; } = new List<int>();
    public List<string> allergens { get; set; } = new List<string>();
    public string remark { get; set; }
  }
}
