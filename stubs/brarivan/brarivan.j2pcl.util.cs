// Stand-in for the vendor framework, namespace com.biz.brarivan.j2pcl.util: only the members the app calls.
using System.Collections.Generic;

namespace com.biz.brarivan.j2pcl.util
{
  /// <summary>Java's List as a .NET list, with the Java-style method names the code uses.</summary>
  public class J2CList<T1> : global::System.Collections.Generic.List<T1>, global::System.Collections.Generic.IList<T1> {
    public J2CList() { }
    public J2CList(IEnumerable<T1> items) : base(items) { }
    public bool add(T1 item) { Add(item); return true; }
    public T1 get(int index) { return this[index]; }
    public void clear() { Clear(); }
    public int size() { return Count; }
  }
  /// <summary>Java's Vector.</summary>
  public class J2CVector<T1> : global::com.biz.brarivan.j2pcl.util.J2CList<T1> {
    public J2CVector() { }
    public J2CVector(IEnumerable<T1> items) : base(items) { }
  }
  /// <summary>A menu-action handler that also gets the local state the action was raised with (e.g. the row).</summary>
  public interface ILocalDataBeanMenuActionHandler {
    void OnDataBeanMenuAction(global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf masterBean, global::com.biz.brarivan.cloud.model.BrarivanDataBeanIf childBean, global::com.biz.brarivan.cloud.model.IFoodAppMenueAction action, object localState);
  }
  /// <summary>How a menu action is offered: in the row menu, in the context menu, or as an action of the menu itself.</summary>
  public sealed class MenuActionType {
    public static readonly MenuActionType MENU = new MenuActionType("MENU");
    public static readonly MenuActionType CONTEXT = new MenuActionType("CONTEXT");
    public static readonly MenuActionType MENUEACTION_ACTION = new MenuActionType("MENUEACTION_ACTION");
    private readonly string _name;
    private MenuActionType(string name) { _name = name; }
    public override string ToString() { return _name; }
  }
}
