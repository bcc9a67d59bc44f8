// Stand-in for the Android design support library binding (Android.Support.Design.Widget): TabLayout, a row of tabs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    /// <summary>
    /// A row of tabs. Each tab shows as a text view; a tap on it selects the tab (TabSelected), or, when it is the
    /// selected one, reselects it (TabReselected). Removing all tabs leaves none selected and tells nobody.
    /// </summary>
    public class TabLayout : LinearLayout
    {
        readonly List<Tab> _tabs = new List<Tab>();
        Tab _selected;

        public TabLayout(Context context) : base(context) { }

        public event EventHandler<TabSelectedEventArgs> TabSelected;
        public event EventHandler<TabReselectedEventArgs> TabReselected;

        public Tab NewTab() => new Tab(this);

        public void AddTab(Tab tab, bool setSelected)
        {
            tab.Position = _tabs.Count;
            _tabs.Add(tab);
            AddView(tab.View);
            if (setSelected) Select(tab);
        }

        public void RemoveAllTabs()
        {
            RemoveAllViews();
            _tabs.Clear();
            _selected = null;
        }

        void Select(Tab tab)
        {
            if (tab == _selected) { TabReselected?.Invoke(this, new TabReselectedEventArgs(tab)); return; }
            _selected = tab;
            TabSelected?.Invoke(this, new TabSelectedEventArgs(tab));
        }

        public class Tab : Java.Lang.Object
        {
            internal Tab(TabLayout parent)
            {
                View = new TextView(parent.Context);
                View.Click += (s, e) => parent.Select(this);
            }

            internal TextView View { get; }
            public int Position { get; internal set; } = -1;
            public string Text => View.Text;

            public Tab SetText(string text) { View.Text = text; return this; }
        }

        public class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }

        public class TabReselectedEventArgs : EventArgs
        {
            public TabReselectedEventArgs(Tab tab) { Tab = tab; }
            public Tab Tab { get; }
        }
    }
}
