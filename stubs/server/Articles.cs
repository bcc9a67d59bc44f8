// Stand-in for the vendor's server: the article web service (assortments, goods groups, article search, suggestions).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace calletia.server
{
  public sealed partial class StandInServer {
    private void RegisterArticleCommands() {
      commands["lsts"] = q => WithSession(q, s => Assortments(s, q));
      commands["wgrs"] = q => WithSession(q, s => Groups(s, q));
      commands["articles"] = q => WithSession(q, s => Articles(s, q));
      commands["suggest"] = q => WithSession(q, s => Suggest(s, q));
      commands["brands"] = q => WithSession(q, s => Brands(s, q));
    }

    private static long? Num(JsonObject q, string name) => q[name] is JsonValue v && v.TryGetValue(out long l) ? l : (long?)null;

    /// <summary>{sessionId, lifId} → {ok, lst:[{id, name}]}: the supplier's assortments, if the user has the supplier.</summary>
    private JsonObject Assortments(Session s, JsonObject q) {
      long? lif = Num(q, "lifId");
      var lst = new JsonArray();
      foreach (var l in Data.LST.Where(l => s.User.ELL.Contains(l.lifId) && l.lifId == lif)) lst.Add(new JsonObject { ["id"] = l.id, ["name"] = l.name });
      var a = Ok(); a["lst"] = lst; return a;
    }

    /// <summary>
    /// The articles a query may see: of the user's suppliers only; a supplier (lifId) must come with one of the user's
    /// confirmed customer numbers there (lkdId) when one is given; an assortment (lstId) narrows to its articles.
    /// Null with the refusal when the customer number does not fit.
    /// </summary>
    private IEnumerable<Article> Visible(Session s, JsonObject q, out JsonObject refusal) {
      refusal = null;
      long? lif = Num(q, "lifId"), lkd = Num(q, "lkdId"), lst = Num(q, "lstId");
      if (lkd != null && !Data.LKD.Any(k => k.id == lkd && k.unlocked && s.User.LKD.Contains(k.id) && (lif == null || k.lifId == lif))) {
        refusal = Refusal("lkd_not_confirmed"); return null;
      }
      var assortment = lst == null ? null : Data.LST.FirstOrDefault(l => l.id == lst);
      return Data.WST.Where(w => Shown(s, w) && (lif == null || w.lifId == lif)
        && (assortment == null || assortment.wst.Contains(w.id)));
    }

    /// <summary>
    /// An article of one of the user's suppliers, unless the user's customer numbers there are all still locked (not
    /// confirmed by the supplier): such a supplier's articles stay hidden, whether a request names a customer number or not.
    /// </summary>
    private bool Shown(Session s, Article w) {
      var numbers = Data.LKD.Where(k => k.lifId == w.lifId && s.User.LKD.Contains(k.id)).ToList();
      return s.User.ELL.Contains(w.lifId) && (numbers.Count == 0 || numbers.Any(k => k.unlocked));
    }

    /// <summary>{sessionId, lifId, lkdId, lstId} → {ok, wgr:[{id, name, count}]}: the groups of the visible articles with their counts.</summary>
    private JsonObject Groups(Session s, JsonObject q) {
      var visible = Visible(s, q, out var refusal);
      if (refusal != null) return refusal;
      var wgr = new JsonArray();
      foreach (var g in Data.WGR) {
        int count = visible.Count(w => w.wgrId == g.id);
        if (count > 0) wgr.Add(new JsonObject { ["id"] = g.id, ["name"] = g.name, ["count"] = count });
      }
      var a = Ok(); a["wgr"] = wgr; return a;
    }

    /// <summary>{sessionId, lifId?} → {ok, lrz:[{id, name}]}: the brands of the visible articles (the extended search's brand picker).</summary>
    private JsonObject Brands(Session s, JsonObject q) {
      var visible = Visible(s, q, out var refusal);
      if (refusal != null) return refusal;
      var lrz = new JsonArray();
      foreach (var b in Data.brands.Where(b => visible.Any(w => w.brand == b.name))) lrz.Add(new JsonObject { ["id"] = long.Parse(b.id), ["name"] = b.name });
      var a = Ok(); a["lrz"] = lrz; return a;
    }

    /// <summary>True when every word of the text is in the article's name, brand or EAN (case-insensitive).</summary>
    private static bool Matches(Article w, string text) =>
      string.IsNullOrWhiteSpace(text) || text.Split(' ', StringSplitOptions.RemoveEmptyEntries).All(t =>
        (w.name ?? "").Contains(t, StringComparison.OrdinalIgnoreCase) || (w.brand ?? "").Contains(t, StringComparison.OrdinalIgnoreCase) || w.ean == t);

    /// <summary>
    /// {sessionId, lifId?, lkdId?, lstId?, wgrId?, erzId?, text?, wstId?, start, count} → {ok, total, wst:[...], message?}: the visible
    /// articles of the group (and brand) matching the text, by name, paged (start/count, default 0/50). With wstId (the alternative
    /// search) the articles of that article's group at any of the user's suppliers but the article itself. message tells
    /// an empty result of a search text.
    /// </summary>
    private JsonObject Articles(Session s, JsonObject q) {
      var visible = Visible(s, q, out var refusal);
      if (refusal != null) return refusal;
      long? wgr = Num(q, "wgrId"), alt = Num(q, "wstId"), erz = Num(q, "erzId");
      string brand = erz == null ? null : Data.brands.FirstOrDefault(b => b.id == erz.ToString())?.name ?? "";
      string text = Str(q, "text");
      if (alt != null) {
        var of = Data.WST.FirstOrDefault(w => w.id == alt);
        visible = Data.WST.Where(w => Shown(s, w) && of != null && w.wgrId == of.wgrId && w.id != of.id);
        text = null;
      }
      var found = visible.Where(w => (wgr == null || w.wgrId == wgr) && (brand == null || w.brand == brand) && Matches(w, text)).OrderBy(w => w.name, StringComparer.OrdinalIgnoreCase).ToList();
      int start = (int)Math.Max(0, Num(q, "start") ?? 0), count = (int)Math.Max(1, Num(q, "count") ?? 50);
      var wst = new JsonArray();
      foreach (var w in found.Skip(start).Take(count)) {
        var lif = Data.ELL.FirstOrDefault(e => e.id == w.lifId);
        wst.Add(new JsonObject { ["id"] = w.id, ["name"] = w.name, ["lifId"] = w.lifId, ["lifname"] = lif?.name, ["wgrId"] = w.wgrId,
          ["brand"] = w.brand, ["ean"] = w.ean, ["prse"] = w.prse, ["pake"] = w.pake, ["mwst"] = w.mwst, ["pic"] = w.pic, ["bspme"] = BasketME(s, Num(q, "lkdId"), w.id) });
      }
      var a = Ok(); a["total"] = found.Count; a["wst"] = wst;
      if (found.Count == 0 && (text != null || alt != null)) a["message"] = "No articles found for \"" + (text ?? alt.ToString()) + "\"";
      return a;
    }

    /// <summary>{sessionId, text} → {ok, suggestions:[names]}: up to 10 names of the user's articles containing the text (3 characters at least).</summary>
    private JsonObject Suggest(Session s, JsonObject q) {
      string text = (Str(q, "text") ?? "").Trim();
      var names = new JsonArray();
      if (text.Length >= 3)
        foreach (var n in Data.WST.Where(w => Shown(s, w) && (w.name ?? "").Contains(text, StringComparison.OrdinalIgnoreCase))
                                  .Select(w => w.name).Distinct().OrderBy(n => n).Take(10)) names.Add(n);
      var a = Ok(); a["suggestions"] = names; return a;
    }
  }
}
