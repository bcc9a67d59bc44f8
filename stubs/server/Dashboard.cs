// Stand-in for the vendor's server, dashboard part: the report service's statistics (ABO, EKS), the PRDX start-page news and the news and brand-shop RSS feeds.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.Json.Nodes;

namespace calletia.server
{
  public sealed partial class StandInServer {
    public const string NewsFeed = "https://news.vendor.example/feed/";
    public const string BrandShopFeed = "https://home.vendor.example/servlet/BrandShopRssFeedServlet?ctx=1";

    private void RegisterDashboard() {
      commands["aboStatistics"] = q => WithSession(q, s => Statistics(Data.ABO, s));
      commands["eksStatistics"] = q => WithSession(q, s => Statistics(Data.EKS, s));
      commands["startPageNews"] = StartPageNews;
      getRoutes.Add(Feeds);
    }

    /// <summary>
    /// {sessionId} → {ok, updated, watched, watches:[{id, name, updated}]}: of the user's watched articles (ingredient subscriptions ABO or
    /// watched prices EKS) that the server still lists, how many are watched and how many have changed.
    /// </summary>
    private JsonObject Statistics(List<Watch> watches, Session s) {
      var mine = watches.Where(w => string.Equals(w.usr, s.User.usr, StringComparison.OrdinalIgnoreCase) && Data.WST.Any(a => a.id == w.wstId)).ToList();
      var a = Ok();
      a["updated"] = mine.Count(w => w.updated);
      a["watched"] = mine.Count;
      var list = new JsonArray();
      foreach (var w in mine) list.Add(new JsonObject { ["id"] = w.wstId, ["name"] = Data.WST.First(x => x.id == w.wstId).name, ["updated"] = w.updated });
      a["watches"] = list;
      return a;
    }

    /// <summary>{since: unix ms} → {ok, feeds:[{uri, title, count}]}: the start-page feeds with items published since then.</summary>
    private JsonObject StartPageNews(JsonObject q) {
      long since = q["since"] is JsonValue v && v.TryGetValue(out long l) ? l : 0;
      var from = DateTimeOffset.FromUnixTimeMilliseconds(since).UtcDateTime;
      int fresh = Data.news.items.Count(i => i.date.ToUniversalTime() >= from);
      var feeds = new JsonArray();
      if (fresh > 0) feeds.Add(new JsonObject { ["uri"] = NewsFeed, ["title"] = Data.news.title, ["count"] = fresh });
      var a = Ok();
      a["feeds"] = feeds;
      return a;
    }

    /// <summary>GET routes: the news feed, its articles and the brand-shop feed (brands that have articles).</summary>
    private (string type, string body)? Feeds(string host, string path, NameValueCollection query) {
      var news = new Uri(NewsFeed);
      if (host == news.Host && path == news.AbsolutePath.TrimStart('/'))
        return ("application/rss+xml; charset=utf-8", Rss(Data.news.title, Data.news.description, Data.news.items.OrderByDescending(i => i.date).Select(i =>
          Item(i.id, i.title, i.text, "https://" + news.Host + "/" + i.date.Year + "/" + i.id + "/", i.author, i.date, null, null))));
      var item = host == news.Host ? Data.news.items.FirstOrDefault(i => path.TrimEnd('/') == i.date.Year + "/" + i.id) : null;
      if (item != null)
        return ("text/html; charset=utf-8", "<html><head><title>" + Esc(item.title) + "</title></head><body><h1>" + Esc(item.title) + "</h1><p>" + Esc(item.text) + "</p><p>" + Esc(item.author) + "</p></body></html>");
      var shop = new Uri(BrandShopFeed);
      if (host == shop.Host && path == shop.AbsolutePath.TrimStart('/'))
        return ("application/rss+xml; charset=utf-8", Rss("Brand shop", "Brands of the suppliers", Data.brands.Select(b => (b, n: Data.WST.Count(w => w.brand == b.name))).Where(x => x.n > 0).Select(x =>
          Item(x.b.id, x.b.name, x.n.ToString(CultureInfo.InvariantCulture) + " articles", null, null, null, x.b.icon, x.b.promoted ? "PROMOTED" : "LISTED"))));
      return null;
    }

    private static string Rss(string title, string description, IEnumerable<string> items) =>
      "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\"><channel><title>" + Esc(title) + "</title><description>" + Esc(description) + "</description>" + string.Concat(items) + "</channel></rss>";

    private static string Item(string id, string title, string text, string link, string author, DateTime? date, string icon, string category) {
      var sb = new StringBuilder("<item><guid>").Append(Esc(id)).Append("</guid><title>").Append(Esc(title)).Append("</title><description>").Append(Esc(text)).Append("</description>");
      if (link != null) sb.Append("<link>").Append(Esc(link)).Append("</link>");
      if (author != null) sb.Append("<author>").Append(Esc(author)).Append("</author>");
      if (date != null) sb.Append("<pubDate>").Append(date.Value.ToUniversalTime().ToString("R", CultureInfo.InvariantCulture)).Append("</pubDate>");
      if (!string.IsNullOrEmpty(icon)) sb.Append("<icon>").Append(Esc(icon)).Append("</icon>");
      if (category != null) sb.Append("<category>").Append(category).Append("</category>");
      return sb.Append("</item>").ToString();
    }
    private static string Esc(string s) => SecurityElement.Escape(s ?? "");

    private static void Send(HttpListenerContext ctx, int status, string type, string body) => Send(ctx, status, type, Encoding.UTF8.GetBytes(body));

    private static void Send(HttpListenerContext ctx, int status, string type, byte[] bytes) {
      ctx.Response.StatusCode = status;
      ctx.Response.ContentType = type;
      ctx.Response.ContentLength64 = bytes.Length;
      ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
      ctx.Response.Close();
    }
  }

  public sealed partial class ServerData {
    /// <summary>Watched ingredients (ABO subscriptions) and watched prices (EKS) of the users, with their change flags.</summary>
    public List<Watch> ABO { get; set; } = new List<Watch>();
    public List<Watch> EKS { get; set; } = new List<Watch>();
    /// <summary>The news feed of the start page.</summary>
    public NewsData news { get; set; } = new NewsData();
    /// <summary>The brand shops: a brand (the articles' brand) with its shop id, poster icon and promotion.</summary>
    public List<Brand> brands { get; set; } = new List<Brand>();
  }

  public sealed class Watch {
    public string usr { get; set; }
    public long wstId { get; set; }
    /// <summary>Changed since the user last looked.</summary>
    public bool updated { get; set; }
  }

  public sealed class NewsData {
    public string title { get; set; }
    public string description { get; set; }
    public List<NewsItem> items { get; set; } = new List<NewsItem>();
  }

  public sealed class NewsItem {
    public string id { get; set; }
    public DateTime date { get; set; }
    public string author { get; set; }
    public string title { get; set; }
    public string text { get; set; }
  }

  public sealed class Brand {
    public string name { get; set; }
    public string id { get; set; }
    public string icon { get; set; }
    public bool promoted { get; set; }
  }
}
