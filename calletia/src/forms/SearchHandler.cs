/*
 * Connects a NativeSearchBar to a search listener, running searches while the user types and
 * optionally showing a suggestion list under the bar. Each text change starts a background
 * WaitForKeyTyped pass unless one is already running. That pass waits out rapid typing and then
 * queues WaitForKeyTypedAndSearchGUI, which searches only if the text differs from the last search
 * it ran. HandleSearchSuggestions attaches the suggestion adapter and list, and adapter change
 * events show or hide that list by sliding it on or off screen. Search button, external return key
 * and suggestion picks run an explicit search and hide the list, and after Dispose all handlers
 * return early.
 */
using System;
using Xamarin.Forms;
using com.biz.brarivan.cloud.adapter;

using com.biz.brarivan.cloud.beans;


using android.app;
using android.content;
using android.os;
using android.text;
using android.view;
using android.widget;

using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.android;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.app.common;


using calletia.shared;

namespace calletia.forms
{
    public class SearchHandler: IDisposable
    {

        /* every Activity that implements ISearchTransactionListener
        * can pass that context to this class so that we can then
        * use the interface below to transfer the search transaction from the listener(activity) to this class.
        */
        private bool disposedYet = false;

        /// <summary>
        /// Created lazily on the first text change and reused, so its timestamp and last-search
        /// state persist across keystrokes.
        /// </summary>
        private WaitForKeyTyped waitForKeyTyped = null;
        /// <summary>
        /// Set by WaitForKeyTyped while it waits; searchTextChanged does not schedule another pass
        /// while it is true.
        /// </summary>
        private bool waitForKeyTypedExecuting = false;

        private NativeSearchBar searchBar = null;
        private ISearchTransactionListener searchListener = null;

        // SearchSuggestionList 
        private com.biz.brarivan.cloud.adapter.SearchSuggestionAdapter _searchSuggestionAdapter = null;
        /// <summary>
        /// Set together with the adapter in HandleSearchSuggestions, so code that checks the
        /// adapter for null can use this list.
        /// </summary>
        private ListView suggestionListView = null;
        /// <summary>
        /// Keyword that setSuggestionListVisible0 stores when asked to preserve it; the list is not
        /// shown again for the same keyword, ignoring case.
        /// </summary>
        private string lastSuggestionKeyword = "";

        public SearchHandler(ISearchTransactionListener alistener, NativeSearchBar xSearchBar)
        {
            searchListener = alistener;
            searchBar = xSearchBar;

            xSearchBar.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                searchTextChanged();
            };

            xSearchBar.SearchButtonPressed += (object sender, EventArgs e) =>
            {
                searchButtonPressed();
            };

            // the completed event is only called when the return key of a external keyboard is pressed.
            // This way it is different from the OnSearchButtonPressed, where as the search button of
            // the Android keyboard is pressed.
            xSearchBar.SearchTextCompleted += (object sender, EventArgs e) =>
            {
                searchButtonPressed();
            };

            xSearchBar.Unfocused += (object sender, FocusEventArgs e) =>
            {
                // Hides suggestions when the bar loses focus and records the current text as the
                // preserved keyword.
                setSuggestionListVisible(false, true, true);
            };
        }

        public void Dispose()
        {
            // Repeated calls return here, so Dispose can run more than once.
            if (disposedYet)
            {
                return;
            }
            disposedYet = true;

            searchBar = null;
            searchListener = null;

            suggestionListView = null;
            if (_searchSuggestionAdapter != null)
            {
                // Observable remove Listener
                _searchSuggestionAdapter.PropertyChanged -= searchSuggestionList_PropertyChanged;
                _searchSuggestionAdapter = null;
            }
        }

        /*
        * we want to search always "immediately" when the user changes something with the input <b>but</b>
        * we want to execute the search only once - even so if the user continues input.
        */
        private void searchTextChanged()
        {
            try
            {
                if (disposedYet)
                {
                    return;
                }

                // One runnable instance is reused, and its inner GUI runnable keeps lastsearch
                // between passes.
                if (waitForKeyTyped == null)
                {
                    waitForKeyTyped = new WaitForKeyTyped(this);
                }

                if (!waitForKeyTypedExecuting)
                {
                    // Keystrokes that arrive while a pass is sleeping schedule nothing; that pass
                    // reads the latest text when it reaches the GUI step.
                    DefaultXamarinActivity.getFoodApp().executeThread(waitForKeyTyped);
                }

                // Handling Search Suggestions
                if (_searchSuggestionAdapter != null)
                {
                    // Lookups need at least three non-blank characters; for example " ab " trims
                    // to "ab" and triggers no lookup.
                    if (!TextUtils.isEmpty(searchBar.Text) && searchBar.Text.Trim().Length >= 3)
                    {
                        _searchSuggestionAdapter.performSuggestionLookup(searchBar.Text.Trim());
                    }
                    else if (suggestionListView.TranslationY <= 0.0)
                    {
                        setSuggestionListVisible(false, true, true);
                    }
                }
            }
            catch (System.Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }

        }

        private void searchButtonPressed()
        {
            try
            {
                if (disposedYet)
                {
                    return;
                }
                // Hiding first interrupts any pending suggestion lookup, and the typed text
                // becomes the preserved keyword.
                setSuggestionListVisible(false, true, true);
                searchListener.doPerformSearch(searchBar.Text, true);
            }
            catch (System.Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }

        private void setSuggestionListVisible(bool visible, bool interrupt, bool preserveKeyword)
        {
            try
            {
                // Wraps the worker so a failure during the animation or the adapter interrupt goes
                // to the app's exception handler instead of the event source.
                setSuggestionListVisible0(visible, interrupt, preserveKeyword);
            }
            catch (System.Exception e)
            {
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
        }
        private void setSuggestionListVisible0(bool visible, bool interrupt, bool preserveKeyword)
        {
            if (disposedYet)
            {
                return;
            }
            if (_searchSuggestionAdapter == null)
            {
                return;
            }
            if (suggestionListView == null)
            {
                return;
            }
            // Interrupting stops an in-flight lookup from bringing the list back after an explicit
            // search; the change-event path passes false so the lookup that just finished is left
            // alone.
            if (interrupt && _searchSuggestionAdapter != null)
            {
                _searchSuggestionAdapter.interrupt(false);
            }

            string keyword = searchBar.Text;

            if (visible)
            {
                // Uses the untrimmed text; keywords of two or fewer characters never show the
                // list.
                if (TextUtils.isEmpty(keyword) || keyword.Length <= 2)
                {
                    visible = false;
                }
                else if (keyword.Equals(lastSuggestionKeyword, StringComparison.CurrentCultureIgnoreCase))
                {
                    visible = false;
                }
            }

            // Runs after the visibility check, so the comparison above uses the keyword stored by
            // an earlier call.
            if (preserveKeyword)
            {
                lastSuggestionKeyword = keyword;
            }

            if (visible)
            {
                // Showing and hiding are 250 ms slides between offset 0 and the page height,
                // matching the pane's initial off-screen offset.
                suggestionListView.TranslateTo(0.0, 0.0, 250, Easing.CubicOut);
            }
            else
            {
                suggestionListView.TranslateTo(0.0, Xamarin.Forms.Application.Current.MainPage.Bounds.Height, 250, Easing.CubicInOut);
            }
        }

        /// <summary>
        /// The source (e. G. a collection) whose elements are to be observed for changes
        /// </summary>

        public System.Collections.ObjectModel.ObservableCollection<string> ObservedSearchSuggestionsModel
        {
            get
            {
                if (_searchSuggestionAdapter != null)
                {
                    return _searchSuggestionAdapter.ObservableViewModel;
                }
                return null;
            }
        }

        /// <summary>
        /// Only the first call takes effect, and none after Dispose; a second list passed later is
        /// ignored.
        /// </summary>
        public void HandleSearchSuggestions(ListView alist)
        {
            if (_searchSuggestionAdapter != null)
            {
                return;
            }
            if (disposedYet)
            {
                return;
            }
            _searchSuggestionAdapter = new com.biz.brarivan.cloud.adapter.SearchSuggestionAdapter(DefaultXamarinActivity.getFoodApp());

            // Observable Add Listener
            _searchSuggestionAdapter.PropertyChanged += searchSuggestionList_PropertyChanged;

            suggestionListView = alist;

            // BINDINGS
            suggestionListView.BindingContext = this;
            // Binds through this handler's property, so the list reads the adapter's observable
            // collection, or null before an adapter exists.
            suggestionListView.SetBinding(ListView.ItemsSourceProperty, "ObservedSearchSuggestionsModel");

            suggestionListView.ItemTemplate = new DataTemplate(typeof(SearchSuggestionCell));
            // "." binds each cell to the suggestion string itself.
            suggestionListView.ItemTemplate.SetBinding(SearchSuggestionCell.SuggestionProperty, ".");
            suggestionListView.ItemSelected += SuggestionListView_ItemSelected;
        }

        void SuggestionListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (disposedYet)
            {
                return;
            }
            try
            {
                if (disposedYet)
                {
                    return;
                }
                // Clearing SelectedItem at the end raises ItemSelected again with a null item,
                // which returns here.
                if (e == null || e.SelectedItem == null)
                {
                    return;
                }
                // Setting Text also raises TextChanged, so the typing path may schedule its own
                // search as well.
                searchBar.Text = (string)e.SelectedItem;
                searchBar.Unfocus();
                setSuggestionListVisible(false, true, true);
                // Execute the search since we have to consider that the
                // SearchKeyword could be the same as before.
                searchListener.doPerformSearch((string)e.SelectedItem, true);
                // Clearing the selection lets the same suggestion be picked again.
                suggestionListView.SelectedItem = null;
            }
            catch (System.Exception e1)
            {
                // Just show a error dialog with the info that some exception was thrown
                // which we can not really handle.
                DefaultXamarinActivity.getFoodApp().handleException(e1);
            }
        }

        void searchSuggestionList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            string propertyName = e.PropertyName;
            if ("SearchSuggestionList".Equals(propertyName))
            {
                // Passes interrupt=false and preserveKeyword=false, and shows the list only if the
                // bar still has focus and the app's suggestion model has entries.
                setSuggestionListVisible(searchBar.IsFocused && DefaultXamarinActivity.getFoodApp().PresentationModel.SearchSuggestionListModel.Count > 0, false, false);
            }
        }

        private class WaitForKeyTyped: com.biz.brarivan.j2pcl.lang.Runnable
        {
            private readonly SearchHandler handler = null;
            /// <summary>
            /// A one-element array serves as both the lock object and a mutable holder for the
            /// previous pass's start time in milliseconds.
            /// </summary>
            private long[] laststmp = new long[1];
            private readonly WaitForKeyTypedAndSearchGUI waitForGUI = null;

            public WaitForKeyTyped(SearchHandler ahandler)
            {
                handler = ahandler;
                waitForGUI = new WaitForKeyTypedAndSearchGUI(ahandler);
            }

            public void run()
            {
                try
                {
                    if (handler.waitForKeyTypedExecuting)
                    {
                        return;
                    }
                    lock (laststmp)
                    {
                        try
                        {
                            handler.waitForKeyTypedExecuting = true;
                            long stmp = DateTimeHelperClass.CurrentUnixTimeMillis();
                            // The first pass compares against 0 and runs at once; with a pass at
                            // 1000 ms, one starting at 1200 ms is below 1350 and sleeps 350 ms
                            // first.
                            if (stmp < (laststmp[0] + 350L))
                            {
                                Thread.sleep(350L);
                            }
                            laststmp[0] = stmp;
                        }
                        catch (System.Exception e3)
                        {
                            DefaultXamarinActivity.getFoodApp().handleException(e3);
                        }
                        finally
                        {
                            // Cleared in finally so a failure while sleeping cannot stop later
                            // keystrokes from scheduling passes.
                            handler.waitForKeyTypedExecuting = false;
                        }
                    } // lock
                    // The search itself is queued through invokeLater so the search bar is read
                    // and the listener called outside this background thread.
                    DefaultXamarinActivity.getFoodApp().invokeLater(waitForGUI);
                }
                catch (System.Exception e2)
                {
                    DefaultXamarinActivity.getFoodApp().handleException(e2);
                }
            }
        } // inner class WaitForKeyTyped

        private class WaitForKeyTypedAndSearchGUI: com.biz.brarivan.j2pcl.lang.Runnable
        {
            private string lastsearch = "";
            private readonly SearchHandler handler = null;
            public WaitForKeyTypedAndSearchGUI(SearchHandler ahandler)
            {
                handler = ahandler;
            }
            public void run()
            {
                try
                {
                    if (handler.disposedYet)
                    {
                        return;
                    }

                    // Skips the search when the text equals what this runnable last searched, so
                    // one burst of typing leads to one search per distinct text.
                    if (lastsearch.Equals(handler.searchBar.Text))
                    {
                        // we have executed already a search with the current input so no need to do it again
                        return;
                    }

                    // A null text is stored as "" so the Equals call above always has a non-null
                    // receiver.
                    lastsearch = handler.searchBar.Text != null ? handler.searchBar.Text : "";
                    // Passes false, unlike the explicit search paths, which pass true.
                    handler.searchListener.doPerformSearch(handler.searchBar.Text, false);
                }
                catch (System.Exception e)
                {
                    DefaultXamarinActivity.getFoodApp().handleException(e);
                }
            }
        } // inner class WaitForKeyTypedAndSearchGUI


    } // class SearchHandler
}
