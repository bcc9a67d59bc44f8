// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.managed: only the members the app calls.
// HomeViewModel and SwitcherPageViewModel implement the app's IHomeViewModel, so they live in the app (calletia/src/forms).
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace com.biz.brarivan.cloud.managed
{
  /// <summary>
  /// A pager: one view per item of ItemsSource (made from ItemTemplate, the item as binding context) side by side in
  /// a StackLayout, of which the selected one is shown; a swipe left/right selects the next/previous item.
  /// </summary>
  public class CarouselLayout : ContentView {
    public enum IndicatorStyleEnum { None, Dots, Tabs }

    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselLayout), null,
      propertyChanged: (b, o, n) => ((CarouselLayout)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(CarouselLayout), null, BindingMode.TwoWay,
      propertyChanged: (b, o, n) => ((CarouselLayout)b).ShowSelected());

    private readonly StackLayout _stack = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };
    private readonly List<KeyValuePair<object, View>> _views = new List<KeyValuePair<object, View>>();
    private DataTemplate _itemTemplate;

    public CarouselLayout() {
      Content = _stack;
      var left = new SwipeGestureRecognizer { Direction = SwipeDirection.Left };
      left.Swiped += (s, e) => Move(1);
      var right = new SwipeGestureRecognizer { Direction = SwipeDirection.Right };
      right.Swiped += (s, e) => Move(-1);
      GestureRecognizers.Add(left);
      GestureRecognizers.Add(right);
    }

    public IndicatorStyleEnum IndicatorStyle { get; set; }
    public DataTemplate ItemTemplate { get { return _itemTemplate; } set { _itemTemplate = value; Rebuild(); } }
    public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
    public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
    /// <summary>The position of the selected item, -1 when none.</summary>
    public int SelectedIndex { get { return _views.FindIndex(p => Equals(p.Key, SelectedItem)); } }

    private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems) {
      if (oldItems is INotifyCollectionChanged o) o.CollectionChanged -= OnItemsChanged;
      if (newItems is INotifyCollectionChanged n) n.CollectionChanged += OnItemsChanged;
      Rebuild();
    }
    private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) { Rebuild(); }

    private void Rebuild() {
      _stack.Children.Clear();
      _views.Clear();
      if (ItemsSource == null) return;
      foreach (object item in ItemsSource) {
        View view = (_itemTemplate == null ? null : _itemTemplate.CreateContent() as View) ?? new Label { Text = item == null ? "" : item.ToString() };
        view.BindingContext = item;
        view.HorizontalOptions = LayoutOptions.FillAndExpand;
        view.VerticalOptions = LayoutOptions.FillAndExpand;
        _views.Add(new KeyValuePair<object, View>(item, view));
        _stack.Children.Add(view);
      }
      ShowSelected();
    }

    /// <summary>The shown position: the selected item's, else the first.</summary>
    private int Shown { get { return System.Math.Max(0, SelectedIndex); } }

    private void ShowSelected() {
      int shown = Shown;
      for (int i = 0; i < _views.Count; i++) _views[i].Value.IsVisible = i == shown;
    }

    private void Move(int step) {
      int next = Shown + step;
      if (next >= 0 && next < _views.Count) SelectedItem = _views[next].Key;
    }
  }

  public class CustomLayouts {
    /// <summary>One dot per item of ItemsSource; the selected item's dot is solid, the others pale; tapping a dot selects its item.</summary>
    public class PagerIndicatorDots : ContentView {
      public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(PagerIndicatorDots), null,
        propertyChanged: (b, o, n) => ((PagerIndicatorDots)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));
      public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PagerIndicatorDots), null, BindingMode.TwoWay,
        propertyChanged: (b, o, n) => ((PagerIndicatorDots)b).MarkSelected());

      private readonly StackLayout _dots = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
      private readonly List<KeyValuePair<object, BoxView>> _items = new List<KeyValuePair<object, BoxView>>();
      private double _dotSize = 8;
      private Color _dotColor = Color.Black;

      public PagerIndicatorDots() { Content = _dots; }

      public double DotSize { get { return _dotSize; } set { _dotSize = value; Rebuild(); } }
      public Color DotColor { get { return _dotColor; } set { _dotColor = value; Rebuild(); } }
      public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
      public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }

      private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems) {
        if (oldItems is INotifyCollectionChanged o) o.CollectionChanged -= OnItemsChanged;
        if (newItems is INotifyCollectionChanged n) n.CollectionChanged += OnItemsChanged;
        Rebuild();
      }
      private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) { Rebuild(); }

      private void Rebuild() {
        _dots.Children.Clear();
        _items.Clear();
        _dots.Spacing = _dotSize;
        if (ItemsSource == null) return;
        foreach (object item in ItemsSource) {
          var dot = new BoxView { WidthRequest = _dotSize, HeightRequest = _dotSize, CornerRadius = _dotSize / 2, Color = _dotColor };
          object tapped = item;
          var tap = new TapGestureRecognizer();
          tap.Tapped += (s, e) => SelectedItem = tapped;
          dot.GestureRecognizers.Add(tap);
          _items.Add(new KeyValuePair<object, BoxView>(item, dot));
          _dots.Children.Add(dot);
        }
        MarkSelected();
      }

      private void MarkSelected() {
        foreach (var p in _items) p.Value.Opacity = Equals(p.Key, SelectedItem) ? 1.0 : 0.3;
      }
    }
  }
}
