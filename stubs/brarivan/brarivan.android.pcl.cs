// Stand-in for the vendor framework, namespace com.biz.brarivan.android.pcl: only the members the app calls.
using System;
using System.Globalization;
using Xamarin.Forms;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.model;

namespace com.biz.brarivan.android.pcl
{
  /// <summary>Common base of the converters: one-way only, plus small text helpers.</summary>
  public abstract class PclConverter : IValueConverter {
    public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);
    public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return null; }
    internal static string S(object o) { string s = o == null ? null : o.ToString().Trim(); return string.IsNullOrEmpty(s) ? null : s; }
    internal static string Label(object a, string sep, object b) { string r = FoodAppUtils.makeLabel(a, sep, b); return string.IsNullOrEmpty(r) ? null : r; }
    /// <summary>The article's own WST, or the WST it refers to (basket positions, list entries, subscriptions).</summary>
    internal static WST Wst(object value) { return value as WST ?? (value as BrarivanArticle)?.WST0; }
  }

  /// <summary>Supplier (ELL) shown as its two name lines.</summary>
  public class LIFNameConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      var lif = value as LIF;
      return lif == null ? null : Label(lif.name, " ", lif.name2);
    }
  }
  /// <summary>Customer number shown as "number (info)".</summary>
  public class LKDNameConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      var lkd = value as LKD;
      if (lkd == null) return null;
      string info = S(lkd.info);
      return Label(lkd.nr, " ", info == null ? null : "(" + info + ")");
    }
  }
  /// <summary>Delivery point by its name.</summary>
  public class LSTNameConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return S((value as LST)?.name); }
  }
  /// <summary>Brand (LRZ) by its name.</summary>
  public class LRZNameConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return S((value as LRZ)?.name); }
  }
  /// <summary>Menu (food inspection) by its name.</summary>
  public class MNCNameConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return S((value as MNC)?.Name); }
  }
  /// <summary>Storage location by its name.</summary>
  public class LGONameConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return S((value as LGO)?.name); }
  }
  /// <summary>Storage list by its name.</summary>
  public class LGSNameConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return S((value as LGS)?.name); }
  }

  /// <summary>
  /// The picture of an article (or a picture id given as text) as an image servlet URL; the parameter may give the
  /// size as "WIDTHxHEIGHT" (default 300x300).
  /// </summary>
  public class ImageServletConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      string pic = value is BrarivanArticle ? S(((BrarivanArticle)value).PicIdStr) : S(value as string);
      if (pic == null) return null;
      int w = 300, h = 300;
      string[] size = (S(parameter) ?? "").Split('x');
      if (size.Length == 2) { int.TryParse(size[0], out w); int.TryParse(size[1], out h); }
      return FoodAppUtils.getImageServletURL(DefaultXamarinActivity.getFoodApp(), w, h).Replace("{0}", Uri.EscapeDataString(pic));
    }
  }

  /// <summary>
  /// The on/off state of an article's row icons: "prins_icon_on" product information present, "ingredients_icon_on"
  /// ingredients watched, "wstprse_icon_on" price watched, "bspme_icon_on" in the basket.
  /// </summary>
  public class BrarivanArticleIconConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      var article = value as BrarivanArticle;
      if (article == null) return false;
      switch (S(parameter)) {
        case "prins_icon_on": return article.PRD0 != null || Wst(article)?.PRD0 != null;
        case "ingredients_icon_on": return article.ABO0 != null;
        case "wstprse_icon_on": {
          var ekslist = Wst(article)?.EKSList;
          if (ekslist != null) foreach (EKS eks in ekslist) if (eks != null && eks.ESP != null) return true;
          return false;
        }
        case "bspme_icon_on": return article.Added2BasketME > 0;
        default: return false;
      }
    }
  }

  /// <summary>The article's goods group line: "group name | group".</summary>
  public class BrarivanArticleGroupConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      WST wst = Wst(value);
      return wst == null ? null : Label(wst.wugName, " | ", wst.Group);
    }
  }

  /// <summary>
  /// Pack information: "pake" the order unit with its content ("KAR (6 ST)"), "pake1" the unit inside the pack.
  /// </summary>
  public class BrarivanArticlePAKEConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      WST wst = Wst(value);
      if (wst == null) return null;
      string pake = S(wst.PAKE), pake1 = S(wst.PAKE1);
      double paki = wst.PAKI ?? 0;
      switch (S(parameter)) {
        case "pake1": return paki > 1 ? pake1 : null;
        default:
          if (paki > 1 && pake1 != null) return Label(pake, " ", "(" + FoodAppConstant.doubleFormat5.format(paki) + " " + pake1 + ")");
          return pake;
      }
    }
  }

  /// <summary>
  /// Prices: "prse" the price of the order unit with its currency, "prse1" the price of one unit inside the pack.
  /// </summary>
  public class BrarivanArticlePRSEConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      WST wst = Wst(value);
      if (wst == null || !wst.PRSE.HasValue || wst.PRSE.Value <= 0) return null;
      double price = wst.PRSE.Value;
      if ("prse1".Equals(S(parameter))) {
        double paki = wst.PAKI ?? 0;
        if (paki <= 1) return null;
        price = price / paki;
      }
      return Label(FoodAppConstant.prseFormat2.format(price), " ", wst.WRGCode);
    }
  }

  /// <summary>A selectable bean as its selection label; parameter "secondary" gives the second line.</summary>
  public class SelectableDataBeanConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      var bean = value as SelectableDataBean;
      if (bean == null) return S(value);
      var app = DefaultXamarinActivity.getFoodApp();
      return "secondary".Equals(S(parameter)) ? S(bean.getSecondarySelectionLabel(app)) : S(bean.getPrimarySelectionLabel(app));
    }
  }

  /// <summary>An article's info texts ("info", "info2", "infoLogistic", "infoTime"); without a parameter both info lines.</summary>
  public class InfoBeanConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      WST wst = Wst(value);
      if (wst == null) return null;
      switch (S(parameter)) {
        case "info": return S(wst.info);
        case "info2": return S(wst.info2);
        case "infoLogistic": return S(wst.infoLogistic);
        case "infoTime": return S(wst.infoTime);
        default: return Label(wst.info, " ", wst.info2);
      }
    }
  }

  /// <summary>A count of fetched articles as text: "" for none, else the number (the parameter, if any, is a format with {0}).</summary>
  public class WGRFetchCountConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      if (value == null) return "";
      long count;
      if (!long.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out count)) {
        var c = value as System.Collections.ICollection;
        if (c == null) return "";
        count = c.Count;
      }
      if (count <= 0) return "";
      string fmt = S(parameter);
      return fmt != null && fmt.Contains("{0}") ? fmt.Replace("{0}", count.ToString(CultureInfo.CurrentCulture)) : count.ToString(CultureInfo.CurrentCulture);
    }
  }

  /// <summary>A label key (the parameter, else the value) turned into the app's string resource.</summary>
  public class SimpleLabelConverter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      string key = S(parameter) ?? S(value);
      return key == null ? null : DefaultXamarinActivity.getFoodApp().Resources.getString(key);
    }
  }

  /// <summary>A number shown with up to five decimals.</summary>
  public class DoubleFormat5Converter : PclConverter {
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      return value == null ? null : FoodAppConstant.doubleFormat5.format(value);
    }
  }

  /// <summary>Content units (GEH codes, lower case): the base unit a price is given per, and how many units make one base unit.</summary>
  public static class GEHHelper {
    private static readonly System.Collections.Generic.Dictionary<string, Tuple<string, double>> UNITS =
      new System.Collections.Generic.Dictionary<string, Tuple<string, double>> {
        { "mg", Tuple.Create("kg", 1000000d) }, { "g", Tuple.Create("kg", 1000d) }, { "kg", Tuple.Create("kg", 1d) },
        { "t", Tuple.Create("kg", 0.001d) }, { "ml", Tuple.Create("l", 1000d) }, { "cl", Tuple.Create("l", 100d) },
        { "dl", Tuple.Create("l", 10d) }, { "l", Tuple.Create("l", 1d) }, { "hl", Tuple.Create("l", 0.01d) },
        { "mm", Tuple.Create("m", 1000d) }, { "cm", Tuple.Create("m", 100d) }, { "m", Tuple.Create("m", 1d) },
      };
    /// <summary>The base unit of a unit code, null when unknown.</summary>
    public static string GEH2BE(string geh) {
      Tuple<string, double> u; return geh != null && UNITS.TryGetValue(geh.Trim().ToLowerInvariant(), out u) ? u.Item1 : null;
    }
    /// <summary>How many of the unit make one base unit (g: 1000), null when unknown.</summary>
    public static double? CONVERSION(string geh) {
      Tuple<string, double> u; return geh != null && UNITS.TryGetValue(geh.Trim().ToLowerInvariant(), out u) ? u.Item2 : (double?)null;
    }
  }
}
