// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.beans: only the members the app calls.
// The data beans: plain data read by the app's pages and converters; the transactions and the stand-in server fill them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.math;
using com.biz.brarivan.j2pcl.util;

namespace com.biz.brarivan.cloud.beans
{
  /// <summary>Key equality of beans (Java equals/hashCode): two beans of one class are equal when their keys are; a bean without key equals only itself.</summary>
  internal static class BeanKey {
    internal static bool Equal(object self, object key, object other, object otherKey) {
      return ReferenceEquals(self, other) || (other != null && self.GetType() == other.GetType() && key != null && key.Equals(otherKey));
    }
    internal static int Hash(object self, object key) { return key != null ? key.GetHashCode() : RuntimeHelpers.GetHashCode(self); }
    internal static double? Num(BigDecimal value) { return value == null ? (double?)null : value.doubleValue(); }
    internal static string Str(BigDecimal value) { return value == null ? null : value.toPlainString(); }
  }

  /// <summary>
  /// Product data (PRDX) of an article, read from the PRDX XML: base info, general info, allergens, additives, nutrients,
  /// certifications, units, diet types and user specific infos. Each child element of PRD becomes an attribute object whose
  /// fields are taken from the XML attributes of the same name (the element text gives Value).
  /// </summary>
  public class PRD : global::com.biz.brarivan.cloud.beans.BrarivanArticle {
    public class PRDAttribute {
      public PRDAttribute() { }
      public string Value { get; set; }
      public override string ToString() { return Value ?? ""; }
    }
    public class Additive : global::com.biz.brarivan.cloud.beans.PRD.PRDAttribute {
      public string additiveShort, additiveName, additiveClass;
      /// <summary>Sort key of the additive (its E number order).</summary>
      public int iKrzl;
    }
    public class Allergen : global::com.biz.brarivan.cloud.beans.PRD.PRDAttribute, INotifyPropertyChanged {
      private bool _checked, _observedChecked;
      public Allergen() { flag = -1; }
      /// <summary>flag: 0 contained, 1 not contained, anything else unknown.</summary>
      public Allergen(string id, string shortName, string name, string flag, string info, string text, bool isalba) {
        this.id = id; this.shortName = shortName; this.name = name; this.info = info; this.text = text; this.isalba = isalba;
        int f; this.flag = int.TryParse(flag, NumberStyles.Integer, CultureInfo.InvariantCulture, out f) ? f : -1;
      }
      public string id, name, info, text;
      public string shortName { get; set; }
      public int flag;
      public bool isalba;
      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>The stored state (e.g. complained about).</summary>
      public bool Checked { get { return _checked; } set { if (_checked == value) return; _checked = value; Changed("Checked"); } }
      /// <summary>The state the toggles show and edit until it is written back to Checked.</summary>
      public bool ObservedChecked { get { return _observedChecked; } set { if (_observedChecked == value) return; _observedChecked = value; Changed("ObservedChecked"); } }
      private void Changed(string property) { var h = PropertyChanged; if (h != null) h(this, new PropertyChangedEventArgs(property)); }
    }
    public class GeneralInfo {
      public string ingredients, commonInfo, preparationInfo, storageType, storageInstruction, additivesInfo, allergensInfo, gvoDeclaration;
      public string productCategory, productSubCategory, manufacturerProductCategory, manufacturerProductSubCategory, productType, remainingLife, minShelfLife;
      public bool isSpecializedWholesaleTrade, isCashnCarry, isOnlineShopping, isDirectDistribution;
    }
    public enum UNITTYPE { INDIVIDUALPACKAGE, TRADINGUNIT, PALETTE }
    public class UnitAttribute : global::com.biz.brarivan.cloud.beans.PRD.PRDAttribute {
      public UNITTYPE UnitType { get; set; }
    }
    public class Palette : global::com.biz.brarivan.cloud.beans.PRD.UnitAttribute {
      public Palette() { UnitType = UNITTYPE.PALETTE; }
      public string type, handling, unitsPerPalette, unitsPerTier, tiersPerPalette, dimension, totalWeightKG;
    }
    public class Unit : global::com.biz.brarivan.cloud.beans.PRD.UnitAttribute {
      public string type, gtin, contentInfo, grossWeight, netWeight, drainWeight, packagingWeight, dimension;
    }
    public class Certification : global::com.biz.brarivan.cloud.beans.PRD.PRDAttribute {
      public string group, text, strImageId;
    }
    public class BaseInfo : global::com.biz.brarivan.cloud.beans.PRD.PRDAttribute {
      public string identification, name, manufacturer, manufacturerAID, brand;
    }
    public class UserSpecificInfo : global::com.biz.brarivan.cloud.beans.PRD.PRDAttribute {
      public string header, text;
    }
    public class Nutrient : global::com.biz.brarivan.cloud.beans.PRD.PRDAttribute {
      public string euName, unit;
      public double? value;
    }

    // element name -> (list, attribute class)
    private static readonly Dictionary<string, Tuple<string, Type>> ELEMENTS = new Dictionary<string, Tuple<string, Type>>(StringComparer.OrdinalIgnoreCase) {
      { "Allergen", Tuple.Create("Allergens", typeof(Allergen)) }, { "AlbaAllergen", Tuple.Create("AlbaAllergens", typeof(Allergen)) },
      { "Additive", Tuple.Create("Additives", typeof(Additive)) }, { "DeclaredAdditive", Tuple.Create("DeclaredAdditives", typeof(Additive)) },
      { "AdditiveLabel", Tuple.Create("AdditiveLabels", typeof(PRDAttribute)) }, { "DietType", Tuple.Create("DietTypes", typeof(PRDAttribute)) },
      { "Nutrient", Tuple.Create("Nutrients", typeof(Nutrient)) }, { "Certification", Tuple.Create("Certifications", typeof(Certification)) },
      { "BaseInfo", Tuple.Create("BaseInfo", typeof(BaseInfo)) }, { "UserSpecificInfo", Tuple.Create("UserSpecificInfos", typeof(UserSpecificInfo)) },
      { "Unit", Tuple.Create("Units", typeof(Unit)) }, { "Palette", Tuple.Create("Units", typeof(Palette)) },
    };
    private readonly Dictionary<string, J2CList<PRDAttribute>> _lists = new Dictionary<string, J2CList<PRDAttribute>>();
    private readonly J2CList<GeneralInfo> _generalInfo = new J2CList<GeneralInfo>();
    private BigDecimal _erzId, _lifId;
    private string _erzName, _picId;
    private bool _parsed;

    /// <summary>id: the product id; prdx: the PRDX XML; parseNow: read the XML at once (else on first access).</summary>
    public PRD(string id, string prdx, bool parseNow) {
      this.id = id; PRDX = prdx;
      foreach (var e in ELEMENTS.Values) if (!_lists.ContainsKey(e.Item1)) _lists[e.Item1] = new J2CVector<PRDAttribute>();
      if (parseNow) parse();
    }
    public new string id { get; private set; }
    public string PRDX { get; private set; }
    public BigDecimal ERZ_ID { get { parse(); return _erzId; } set { parse(); _erzId = value; } }
    public string ERZ_NAME { get { parse(); return _erzName; } set { parse(); _erzName = value; } }
    public BigDecimal LIF_ID { get { parse(); return _lifId; } set { parse(); _lifId = value; } }
    public new string PicIdStr { get { parse(); return _picId; } set { parse(); _picId = value; } }
    public override string ErzIdStr { get { return BeanKey.Str(ERZ_ID); } }
    public override string LifIdStr { get { return BeanKey.Str(LIF_ID); } }
    public J2CList<PRDAttribute> Allergens { get { return list("Allergens"); } }
    public J2CList<PRDAttribute> AlbaAllergens { get { return list("AlbaAllergens"); } }
    public J2CList<PRDAttribute> Additives { get { return list("Additives"); } }
    public J2CList<PRDAttribute> DeclaredAdditives { get { return list("DeclaredAdditives"); } }
    public J2CList<PRDAttribute> AdditiveLabels { get { return list("AdditiveLabels"); } }
    public J2CList<PRDAttribute> DietTypes { get { return list("DietTypes"); } }
    public J2CList<PRDAttribute> Nutrients { get { return list("Nutrients"); } }
    public J2CList<PRDAttribute> Certifications { get { return list("Certifications"); } }
    public J2CList<PRDAttribute> UserSpecificInfos { get { return list("UserSpecificInfos"); } }
    public J2CList<PRDAttribute> Units { get { return list("Units"); } }
    public J2CList<PRDAttribute> getBaseInfo() { return list("BaseInfo"); }
    public J2CList<GeneralInfo> getGeneralInfo() { parse(); return _generalInfo; }
    /// <summary>Replaces the allergens (e.g. the full list of a manually entered ingredient).</summary>
    public void injectAllergens(J2CList<PRDAttribute> allergens) { parse(); _lists["Allergens"] = allergens ?? new J2CVector<PRDAttribute>(); }

    private J2CList<PRDAttribute> list(string name) { parse(); return _lists[name]; }

    private void parse() {
      if (_parsed) return;
      _parsed = true;
      if (string.IsNullOrWhiteSpace(PRDX)) return;
      XElement root;
      try { root = XDocument.Parse(PRDX).Root; } catch (System.Xml.XmlException) { return; } // unreadable PRDX: no product data
      XElement prd = root.Name.LocalName == "PRD" ? root : (root.Descendants().FirstOrDefault(e => e.Name.LocalName == "PRD") ?? root);
      string v;
      if ((v = Attr(prd, "erzId")) != null) _erzId = new BigDecimal(v);
      if ((v = Attr(prd, "lifId")) != null) _lifId = new BigDecimal(v);
      _erzName = Attr(prd, "erzName"); _picId = Attr(prd, "picId");
      foreach (XElement e in prd.Descendants()) {
        Tuple<string, Type> target;
        if (e.Name.LocalName == "GeneralInfo") _generalInfo.Add((GeneralInfo)Fill(new GeneralInfo(), e));
        else if (ELEMENTS.TryGetValue(e.Name.LocalName, out target)) {
          object item = Fill(Activator.CreateInstance(target.Item2), e);
          if (e.Name.LocalName == "AlbaAllergen") ((Allergen)item).isalba = true;
          _lists[target.Item1].Add((PRDAttribute)item);
        }
      }
    }
    private static string Attr(XElement e, string name) {
      var a = e.Attributes().FirstOrDefault(x => string.Equals(x.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
      return a == null ? null : a.Value;
    }
    /// <summary>Sets each public field or property named like an XML attribute; the element's own text becomes Value.</summary>
    private static object Fill(object item, XElement e) {
      const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
      Type t = item.GetType();
      foreach (XAttribute a in e.Attributes()) {
        FieldInfo f = t.GetField(a.Name.LocalName, flags);
        PropertyInfo p = f == null ? t.GetProperty(a.Name.LocalName, flags) : null;
        Type type = f != null ? f.FieldType : (p != null && p.CanWrite ? p.PropertyType : null);
        if (type == null) continue;
        object value = Convert(a.Value, type);
        if (f != null) f.SetValue(item, value); else p.SetValue(item, value);
      }
      var attr = item as PRDAttribute;
      if (attr != null && attr.Value == null && !e.HasElements && !string.IsNullOrWhiteSpace(e.Value)) attr.Value = e.Value.Trim();
      return item;
    }
    private static object Convert(string s, Type type) {
      Type t = Nullable.GetUnderlyingType(type) ?? type;
      if (t == typeof(string)) return s;
      if (string.IsNullOrWhiteSpace(s)) return type == t ? Activator.CreateInstance(t) : null;
      if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("yes", StringComparison.OrdinalIgnoreCase);
      if (t.IsEnum) return Enum.Parse(t, s.Trim(), true);
      if (t == typeof(BigDecimal)) return new BigDecimal(s);
      return System.Convert.ChangeType(s.Trim(), t, CultureInfo.InvariantCulture);
    }
  }

  /// <summary>
  /// An article row of any list (catalogue article, basket position, ingredient, subscription, report): its WST (catalogue
  /// data), PRD (product data), ABO (ingredient subscription) and BSP4MNC (food inspection entry) where it has them,
  /// basket quantities, complaint state and row flags.
  /// </summary>
  public class BrarivanArticle : global::com.biz.brarivan.cloud.model.SelectableDataBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    private readonly HashSet<int> _complained = new HashSet<int>();
    private WST _wst0; private PRD _prd0; private ABO _abo0; private BSP4MNC _bsp0; private EKP _ekp0; private LGP _lgp0;
    private string _name, _picIdStr; private double? _prse;
    public BigDecimal id { get; set; }
    public virtual string Name { get { return _name ?? (OtherWST != null ? OtherWST.Name : null); } set { _name = value; } }
    /// <summary>The catalogue article: the bean itself for a WST, else the WST it refers to.</summary>
    public virtual WST WST0 { get { return _wst0 ?? (this as WST); } set { _wst0 = value; } }
    public virtual PRD PRD0 { get { return _prd0 ?? (OtherWST != null ? OtherWST.PRD0 : this as PRD); } set { _prd0 = value; } }
    public virtual ABO ABO0 { get { return _abo0 ?? (this as ABO); } set { _abo0 = value; } }
    public virtual BSP4MNC BSP0 { get { return _bsp0 ?? (this as BSP4MNC); } set { _bsp0 = value; } }
    /// <summary>The shopping-list position (EKP) / storage position (LGP): the bean itself, else the one it refers to.</summary>
    public virtual EKP EKP0 { get { return _ekp0 ?? (this as EKP); } set { _ekp0 = value; } }
    public virtual LGP LGP0 { get { return _lgp0 ?? (this as LGP); } set { _lgp0 = value; } }
    public string PicIdStr { get { return _picIdStr ?? (OtherWST != null ? OtherWST.PicIdStr : (PRD0 != null ? PRD0.PicIdStr : null)); } set { _picIdStr = value; } }
    /// <summary>Price of the order unit.</summary>
    public double? PRSE { get { return _prse ?? (OtherWST != null ? OtherWST.PRSE : null); } set { _prse = value; } }
    /// <summary>Price type code shown before the price.</summary>
    public string PATCode { get; set; }
    public virtual string ErzIdStr { get { return OtherWST != null ? OtherWST.ErzIdStr : (PRD0 != null ? PRD0.ErzIdStr : null); } }
    public virtual string LifIdStr { get { return OtherWST != null ? OtherWST.LifIdStr : (PRD0 != null ? PRD0.LifIdStr : null); } }
    public int Ordinal { get; set; }
    /// <summary>Quantity put into the basket (negative: none).</summary>
    public int Added2BasketME { get; set; }
    public bool IsAdded2BasketME { get { return Added2BasketME > 0; } }
    /// <summary>Quantity of the position.</summary>
    public int PosME { get; set; }
    public bool IsPosME { get { return PosME > 0; } }
    public bool IsZoom { get; set; }
    public bool IsUnavailable { get; set; }
    public bool IsDeleted { get; set; }
    public bool IsBSPTInfoEditable1 { get; set; }
    public bool IsInfo { get; set; }
    public bool IsHelp { get; set; }
    public bool IsExcel { get; set; }
    public string ComplainRemark { get; set; }
    /// <summary>The allergens the user complained about (a PRD holding only them).</summary>
    public PRD PrdxComplainedAllergens { get; set; }
    /// <summary>Complaint attributes: 1 nutrients, 2 allergens, 3 additives, 4 allergen codes.</summary>
    public bool hasAttributeBeenComplained(int attribute) { return _complained.Contains(attribute); }
    public void ComplainedAboutAttribute(int attribute, bool complained) { if (complained) _complained.Add(attribute); else _complained.Remove(attribute); }
    private WST OtherWST { get { var w = WST0; return ReferenceEquals(w, this) ? null : w; } }
    public override bool Equals(object obj) { var o = obj as BrarivanArticle; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return Name ?? ""; }
  }

  /// <summary>Catalogue article (Warenstamm).</summary>
  public class WST : global::com.biz.brarivan.cloud.beans.BrarivanArticle, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    private string _wrgcode;
    public WST() { EKSList = new J2CList<EKS>(); }
    public WST(BigDecimal id, string name, string lifname, string bstNr, BigDecimal lifId, BigDecimal erzId, string ean, string bls, string brand, string gehCode,
               BigDecimal paki, BigDecimal prse, BigDecimal inhBrutto, BigDecimal inhNetto, BigDecimal wgrId, BigDecimal wugId, BigDecimal mwst,
               string wugName, string group, LIF lif, int ordinal) : this() {
      this.id = id; Name = name; this.lifname = lifname; BSTNr = bstNr; this.lifId = lifId; this.erzId = erzId; this.ean = ean; this.bls = bls; this.brand = brand;
      this.gehCode = gehCode; PAKI = BeanKey.Num(paki); PRSE = BeanKey.Num(prse); inh_brutto = BeanKey.Num(inhBrutto); inh_netto = BeanKey.Num(inhNetto);
      this.wgrId = wgrId; this.wugId = wugId; this.mwst = mwst; this.wugName = wugName; Group = group; LIF = lif; Ordinal = ordinal;
    }
    public string BSTNr { get; set; }
    public string lifname { get; set; }
    public BigDecimal lifId { get; set; }
    public BigDecimal erzId { get; set; }
    public LIF LIF { get; set; }
    public string ean { get; set; }
    public string bls { get; set; }
    public string brand { get; set; }
    public string Group { get; set; }
    public string Category { get; set; }
    public string wugName { get; set; }
    public BigDecimal wgrId { get; set; }
    public BigDecimal wugId { get; set; }
    public BigDecimal mwst { get; set; }
    /// <summary>Content unit code (g, kg, ml, l, ...), gross and net content in it.</summary>
    public string gehCode { get; set; }
    public double? inh_brutto { get; set; }
    public double? inh_netto { get; set; }
    /// <summary>Order unit (PAKE), units in it (PAKI) and the inner unit (PAKE1).</summary>
    public string PAKE { get; set; }
    public string PAKE1 { get; set; }
    public double? PAKI { get; set; }
    /// <summary>Currency code of the prices (the supplier's when the article has none).</summary>
    public string wrgcode { get { return _wrgcode ?? (LIF != null ? LIF.wrgcode : null); } set { _wrgcode = value; } }
    public string WRGCode { get { return wrgcode; } set { wrgcode = value; } }
    public string info { get; set; }
    public string info2 { get; set; }
    public string infoLogistic { get; set; }
    public string infoTime { get; set; }
    /// <summary>The price watches of the article, one per customer number.</summary>
    public J2CList<EKS> EKSList { get; set; }
    public override string ErzIdStr { get { return erzId != null ? erzId.toPlainString() : (PRD0 != null ? PRD0.ErzIdStr : null); } }
    public override string LifIdStr { get { return lifId != null ? lifId.toPlainString() : (LIF != null && LIF.id != null ? LIF.id.toPlainString() : (PRD0 != null ? PRD0.LifIdStr : null)); } }
  }

  /// <summary>The list models (search models) that can be bound to lists implement this: the context that handles their row actions.</summary>
  public interface IBrarivanDataBeanBindable {
    IBrarivanDataBeanContext DataBeanContext { get; }
  }
  /// <summary>The message of a transaction shown in the status bar; a tap runs Callback. Aged: old enough to be cleared.</summary>
  public interface ITransactionStatus {
    string Message { get; }
    bool Aged { get; }
    Action<ITransactionStatus> Callback { get; }
  }
  /// <summary>Storage booking (Lagerbuchung).</summary>
  public class LGB : global::com.biz.brarivan.cloud.model.SelectableDataBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as LGB; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>The context of a list of beans: its row actions, and who and which module they run for.</summary>
  public interface IBrarivanDataBeanContext : global::com.biz.brarivan.cloud.model.IDataBeanMenuActionHandler {
    /// <summary>The id of the logged-in user.</summary>
    string getUsrIdStr();
    /// <summary>The name of the transaction module the context belongs to.</summary>
    string getTransactionModule();
  }
  /// <summary>Ingredient subscription (watched ingredient).</summary>
  public class ABO : global::com.biz.brarivan.cloud.beans.BrarivanArticle, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    /// <summary>The watched product data changed and the change is not acknowledged yet.</summary>
    public bool updated { get; set; }
  }
  /// <summary>Supplier (ELL/LIF) with its customer numbers (LKDs, null until loaded).</summary>
  public class LIF : global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public LIF() { }
    public LIF(BigDecimal id, string name, string name2) { this.id = id; this.name = name; this.name2 = name2; }
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public string name2 { get; set; }
    public string wrgcode { get; set; }
    public J2CList<LKD> LKDs { get; set; }
    /// <summary>The supplier of the given id from the list, or a new one with that id.</summary>
    public static LIF instance(BigDecimal id, IEnumerable<LIF> list) {
      if (list != null) foreach (LIF l in list) if (l != null && id != null && id.Equals(l.id)) return l;
      return new LIF { id = id };
    }
    /// <summary>A customer number orders and changes can be booked on: the first one known, or null.</summary>
    public LKD getAnyLKD4DML() { return LKDs == null ? null : LKDs.FirstOrDefault(l => l != null); }
    public override bool Equals(object obj) { var o = obj as LIF; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return FoodAppUtils.makeLabel(name, " ", name2); }
  }
  /// <summary>Food inspection entry: an ingredient (a copy of the position bsp, kept in Bsp) of a menu category (MNC).</summary>
  public class BSP4MNC : global::com.biz.brarivan.itf.HidingSelectableBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf, global::com.biz.brarivan.itf.DefaultArticleBean<BSP> {
    public BSP4MNC() { }
    public BSP4MNC(int id, BSP bsp, BigDecimal posVal, BigDecimal mncId, string mncName, bool hidden) {
      this.id = BigDecimal.valueOf(id); Bsp = bsp; PosVal = posVal == null ? 0d : posVal.doubleValue();
      MncId = mncId; quickOrderGrpId = mncId; quickOrderGrpName = mncName; Hidden = hidden;
      if (bsp != null) {
        Name = bsp.Name; WST0 = bsp.WST0; Ordinal = bsp.Ordinal; bstId = bsp.bstId; lifId = bsp.lifId; lfknr = bsp.lfknr;
        PosME = bsp.PosME; Added2BasketME = bsp.Added2BasketME; BSPTInfoValue = bsp.BSPTInfoValue;
      }
    }
    public BSP Bsp { get; set; }
    public BigDecimal MncId { get; set; }
  }
  /// <summary>Goods subgroup.</summary>
  public class WUG {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as WUG; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Basket position (Bestellposition).</summary>
  public class BSP : global::com.biz.brarivan.cloud.beans.BrarivanArticle, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public BSP() { }
    public BSP(int ordinal, BigDecimal id, string name, WST wst, BigDecimal bstId, BigDecimal lifId, string lfknr, BigDecimal posMe, BigDecimal quickOrderGrpId,
               BigDecimal posVal, string quickOrderGrpName, BigDecimal added2BasketMe, string bsptInfoValue) {
      Ordinal = ordinal; this.id = id; Name = name; WST0 = wst; this.bstId = bstId; this.lifId = lifId; this.lfknr = lfknr;
      PosME = posMe == null ? 0 : posMe.intValue(); this.quickOrderGrpId = quickOrderGrpId; PosVal = posVal == null ? 0d : posVal.doubleValue();
      this.quickOrderGrpName = quickOrderGrpName; Added2BasketME = added2BasketMe == null ? 0 : added2BasketMe.intValue(); BSPTInfoValue = bsptInfoValue;
    }
    public BigDecimal bstId { get; set; }
    public BigDecimal lifId { get; set; }
    public string lfknr { get; set; }
    public double PosVal { get; set; }
    public BigDecimal quickOrderGrpId { get; set; }
    public string quickOrderGrpName { get; set; }
    /// <summary>The free info text of the position.</summary>
    public string BSPTInfoValue { get; set; }
    public override string LifIdStr { get { return lifId != null ? lifId.toPlainString() : base.LifIdStr; } }
  }
  /// <summary>Shopping list (Einkaufsliste).</summary>
  public class EKL : global::com.biz.brarivan.cloud.model.SelectableDataBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public BigDecimal id { get; set; }
    public string Name { get; set; }
    public override bool Equals(object obj) { var o = obj as EKL; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return Name ?? ""; }
  }
  // A new shopping list made after a prototype (or as a copy of a list), handed to OnDataBeanMenuAction. A parcel copy
  // (ParcelHelper) creates it empty and gives it its name and the list it was copied from.
  public class EKLNew : global::com.biz.brarivan.cloud.beans.EKL {
    public EKLNew() { }
    public EKLNew(global::com.biz.brarivan.cloud.beans.EKL prototype) { Prototype = prototype; Name = prototype?.Name; }
    public global::com.biz.brarivan.cloud.beans.EKL Prototype { get; private set; }
  }
  /// <summary>Basket (Bestellung) of a supplier and customer number; the second row line is its sum.</summary>
  public class BST : global::com.biz.brarivan.cloud.model.SelectableDataBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public BigDecimal lifId { get; set; }
    public string lfknr { get; set; }
    public string StrSum { get; set; }
    public string WrgCode { get; set; }
    public override string getSecondarySelectionLabel(FoodApp app) { return string.IsNullOrEmpty(StrSum) ? "" : FoodAppUtils.makeLabel(WrgCode, " ", StrSum); }
    public override bool Equals(object obj) { var o = obj as BST; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Storage position (Lagerposition).</summary>
  public class LGP : global::com.biz.brarivan.cloud.beans.BrarivanArticle, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
  }
  /// <summary>Customer number (Lieferantenkundennummer) at a supplier.</summary>
  public class LKD {
    public BigDecimal id { get; set; }
    public BigDecimal lifId { get; set; }
    public string nr { get; set; }
    public string info { get; set; }
    public override bool Equals(object obj) { var o = obj as LKD; return BeanKey.Equal(this, (object)id ?? nr, obj, o == null ? null : ((object)o.id ?? o.nr)); }
    public override int GetHashCode() { return BeanKey.Hash(this, (object)id ?? nr); }
    public override string ToString() { return nr ?? ""; }
  }
  /// <summary>
  /// Goods group. FetchCount: how many articles were fetched for it; the change is told through ObservedPropertyChannel
  /// (its WGRFetchCount property), and the row's second line shows the count.
  /// </summary>
  public class WGR : global::com.biz.brarivan.cloud.model.SelectableDataBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    private long? _fetchCount;
    private ObservedBrarivanDataBeanPropertyChannel _channel;
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public long? FetchCount { get { return _fetchCount; } set { _fetchCount = value; if (_channel != null) _channel.WGRFetchCount = this; } }
    public IObservedBrarivanDataBeanPropertyChannel ObservedPropertyChannel { get { return _channel ?? (_channel = new ObservedBrarivanDataBeanPropertyChannel { WGRFetchCount = this }); } }
    public override string getSecondarySelectionLabel(FoodApp app) { return _fetchCount.HasValue && _fetchCount.Value > 0 ? _fetchCount.Value.ToString(CultureInfo.CurrentCulture) : ""; }
    public override bool Equals(object obj) { var o = obj as WGR; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Changes of a bean's observed values (e.g. WGRFetchCount) for the list rows.</summary>
  public interface IObservedBrarivanDataBeanPropertyChannel : INotifyPropertyChanged {
  }
  public class ObservedBrarivanDataBeanPropertyChannel : IObservedBrarivanDataBeanPropertyChannel {
    private WGR _wgrFetchCount;
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>The goods group whose fetch count changed last; set again on every change.</summary>
    public WGR WGRFetchCount { get { return _wgrFetchCount; } set { _wgrFetchCount = value; var h = PropertyChanged; if (h != null) h(this, new PropertyChangedEventArgs("WGRFetchCount")); } }
  }
  /// <summary>A report of the report list (a row of the period's list, so a ReportPERIOD): opened through its uri ({0} session id, {1} time stamp); a header row has none.</summary>
  public class ReportREPORT : global::com.biz.brarivan.cloud.beans.ReportPERIOD {
    public string uri { get; set; }
  }
  /// <summary>Shopping list position (Einkaufslistenposition).</summary>
  public class EKP : global::com.biz.brarivan.cloud.beans.BrarivanArticle, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
  }
  /// <summary>Menu category of the food inspection (MNC).</summary>
  public class MNC : global::com.biz.brarivan.cloud.model.SelectableDataBean {
    public MNC() { }
    public MNC(BigDecimal id, string name, BigDecimal ordinal) { this.id = id; Name = name; this.ordinal = ordinal; }
    public BigDecimal id { get; set; }
    public string Name { get; set; }
    public BigDecimal ordinal { get; set; }
    public override bool Equals(object obj) { var o = obj as MNC; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return Name ?? ""; }
  }
  /// <summary>Report period (a month, quarter or year of the order history); the reports are the rows listed for it.</summary>
  public class ReportPERIOD : global::com.biz.brarivan.cloud.beans.BrarivanArticle, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public string name { get { return Name; } set { Name = value; } }
  }
  /// <summary>The query of the report pages: the report host and the session they run in.</summary>
  public class ReportQUERY {
    public ReportQUERY() { }
    public ReportQUERY(string host, string sessionid) { this.host = host; this.sessionid = sessionid; }
    public string host { get; set; }
    public string sessionid { get; set; }
  }
  /// <summary>Brand shop (Lieferantenrabattzone) of a manufacturer.</summary>
  public class LRZ : global::com.biz.brarivan.cloud.model.SelectableDataBean {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as LRZ; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Purchasing group.</summary>
  public class EKG {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as EKG; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Storage location.</summary>
  public class LGO : global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as LGO; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Storage list.</summary>
  public class LGS {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as LGS; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Delivery point.</summary>
  public class LST : global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as LST; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Report range.</summary>
  public class ReportRANGE {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as ReportRANGE; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Manufacturer (brand shop owner); promoted ones get a poster on the dashboard.</summary>
  public class ERZ : global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf {
    public ERZ() { }
    public ERZ(BigDecimal id, string name, string icon, bool promoted) { this.id = id; this.name = name; this.icon = icon; this.promoted = promoted; }
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public string icon { get; set; }
    public bool promoted { get; set; }
    public override bool Equals(object obj) { var o = obj as ERZ; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>Purchasing company.</summary>
  public class EKF {
    public BigDecimal id { get; set; }
    public string name { get; set; }
    public override bool Equals(object obj) { var o = obj as EKF; return BeanKey.Equal(this, id, obj, o == null ? null : o.id); }
    public override int GetHashCode() { return BeanKey.Hash(this, id); }
    public override string ToString() { return name ?? ""; }
  }
  /// <summary>
  /// Price watch of an article for a customer number: the watched price (ESP), the price-alert limits the user can choose
  /// (LimitSuggestionArray, entry 0 is "no limit") and the chosen one (LimitChangePos).
  /// </summary>
  public class EKS {
    public ESP ESP { get; set; }
    public LKD lkd { get; set; }
    public WST wst { get; set; }
    public string[] LimitSuggestionArray { get; set; }
    public int LimitChangePos { get; set; }
  }
  /// <summary>Watched price: the price when the watch was set (espsoll), the current price (espist), the alert limit in percent (ESAPrz).</summary>
  public class ESP {
    public double espsoll { get; set; }
    public double espist { get; set; }
    public double ESAPrz { get; set; }
    /// <summary>The change from the watched price to the given price in percent; null without both prices.</summary>
    public double? getPrzDifference(double ist) { return espsoll > 0 && ist > 0 ? (ist - espsoll) * 100d / espsoll : (double?)null; }
    /// <summary>The change from the watched price to the given price; null without both prices.</summary>
    public double? getPrseDifference(double ist) { return espsoll > 0 && ist > 0 ? ist - espsoll : (double?)null; }
  }
  /// <summary>A plain status message; aged after AGE_MS.</summary>
  public class TransactionInfoMessage : ITransactionStatus {
    public const int AGE_MS = 5000;
    public TransactionInfoMessage(string message) { Message = message; When = DateTime.UtcNow; }
    public TransactionInfoMessage(string message, Action<ITransactionStatus> callback) : this(message) { Callback = callback; }
    public string Message { get; private set; }
    public DateTime When { get; private set; }
    public bool Aged { get { return (DateTime.UtcNow - When).TotalMilliseconds >= AGE_MS; } }
    public Action<ITransactionStatus> Callback { get; set; }
    public override string ToString() { return Message ?? ""; }
  }
}
