// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.adapter: only the members the app calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using com.biz.brarivan.android;
using com.biz.brarivan.j2pcl.lang;

namespace com.biz.brarivan.cloud.adapter
{
  /// <summary>
  /// The search suggestions for the text typed so far. performSuggestionLookup runs the lookup on a worker thread;
  /// its result replaces the presentation model's SearchSuggestionListModel and ObservableViewModel on the UI
  /// thread, the pattern becomes PresentationModel.CurrentSearchSuggestionPattern, and PropertyChanged
  /// ("SearchSuggestionList") tells the search bar. A newer lookup or interrupt() drops the result of an older one.
  /// </summary>
  public class SearchSuggestionAdapter : INotifyPropertyChanged {
    /// <summary>
    /// Where suggestions come from: (app, pattern) → suggestion texts. The server connection sets it; while it is
    /// not set, a lookup finds no suggestions.
    /// </summary>
    public static Func<FoodApp, string, IEnumerable<string>> SuggestionLookup { get; set; } = global::com.biz.brarivan.cloud.ws.Articles.suggestions;

    private readonly FoodApp _foodApp;
    private readonly ObservableCollection<string> _suggestions = new ObservableCollection<string>();
    private int _generation;

    public SearchSuggestionAdapter(FoodApp foodApp) { _foodApp = foodApp; }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>The suggestions of the last finished lookup.</summary>
    public ObservableCollection<string> ObservableViewModel { get { return _suggestions; } }

    public void performSuggestionLookup(string pattern) {
      if (string.IsNullOrWhiteSpace(pattern)) { interrupt(true); return; }
      int generation;
      lock (this) generation = ++_generation;
      _foodApp.executeThread(new LookupRunnable(this, pattern.Trim(), generation));
    }

    /// <summary>Drops the result of a running lookup; with clear, also empties the suggestions.</summary>
    public void interrupt(bool clear) {
      lock (this) _generation++;
      if (clear) Publish(null, new List<string>());
    }

    private bool IsCurrent(int generation) { lock (this) return generation == _generation; }

    private void Publish(string pattern, List<string> found) {
      var model = _foodApp.PresentationModel;
      if (model != null) {
        model.CurrentSearchSuggestionPattern = pattern;
        model.SearchSuggestionListModel.Clear();
        model.SearchSuggestionListModel.AddRange(found);
      }
      _suggestions.Clear();
      foreach (string s in found) _suggestions.Add(s);
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SearchSuggestionList"));
    }

    private sealed class LookupRunnable : Runnable {
      private readonly SearchSuggestionAdapter _adapter;
      private readonly string _pattern;
      private readonly int _generation;
      public LookupRunnable(SearchSuggestionAdapter adapter, string pattern, int generation) { _adapter = adapter; _pattern = pattern; _generation = generation; }
      public void run() {
        if (!_adapter.IsCurrent(_generation)) return;
        var found = new List<string>();
        var lookup = SuggestionLookup;
        try {
          if (lookup != null)
            foreach (string s in lookup(_adapter._foodApp, _pattern) ?? new string[0])
              if (!string.IsNullOrWhiteSpace(s) && !found.Contains(s.Trim())) found.Add(s.Trim());
        } catch (Exception e) { _adapter._foodApp.handleException(e); return; }
        if (_adapter.IsCurrent(_generation)) _adapter._foodApp.invokeLater(new PublishRunnable(_adapter, _pattern, _generation, found));
      }
    }

    private sealed class PublishRunnable : Runnable {
      private readonly SearchSuggestionAdapter _adapter;
      private readonly string _pattern;
      private readonly int _generation;
      private readonly List<string> _found;
      public PublishRunnable(SearchSuggestionAdapter adapter, string pattern, int generation, List<string> found) { _adapter = adapter; _pattern = pattern; _generation = generation; _found = found; }
      public void run() { if (_adapter.IsCurrent(_generation)) _adapter.Publish(_pattern, _found); }
    }
  }
}
