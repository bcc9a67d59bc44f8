// Stand-in for the vendor framework (com.biz.brarivan.cloud.managed): the pager view models. They implement the app's
// IHomeViewModel, so they are compiled with the app instead of the framework stand-in, in the namespace they stand for.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using calletia.forms;
using Xamarin.Forms;

namespace com.biz.brarivan.cloud.managed
{
    /// <summary>Base for the view models: raises PropertyChanged when a value really changes.</summary>
    public abstract class PagerViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>One page of the article details pager: title, optional header, content, position and its pin colours.</summary>
    public class HomeViewModel : PagerViewModelBase, IHomeViewModel
    {
        private string _title;
        private View _content, _header;
        private int _index;
        private bool _highlighted;
        private Color _colorOn = Color.Default, _colorOff = Color.Default;

        public string Title { get { return _title; } set { Set(ref _title, value); } }
        public View Content { get { return _content; } set { Set(ref _content, value); } }
        public View Header { get { return _header; } set { Set(ref _header, value); } }
        public int Index { get { return _index; } set { Set(ref _index, value); } }
        /// <summary>The pin colour when Highlighted, and when not.</summary>
        public Color color_on { get { return _colorOn; } set { Set(ref _colorOn, value); } }
        public Color color_off { get { return _colorOff; } set { Set(ref _colorOff, value); } }
        /// <summary>Whether the article has data of this page's kind (its pin then shows color_on).</summary>
        public bool Highlighted { get { return _highlighted; } set { Set(ref _highlighted, value); } }
    }

    /// <summary>The pages of the pager and the one shown.</summary>
    public class SwitcherPageViewModel : PagerViewModelBase
    {
        private readonly ObservableCollection<IHomeViewModel> _pages;
        private IHomeViewModel _currentPage;

        public SwitcherPageViewModel(List<IHomeViewModel> pages)
        {
            _pages = new ObservableCollection<IHomeViewModel>(pages ?? new List<IHomeViewModel>());
            _currentPage = _pages.Count > 0 ? _pages[0] : null;
        }

        public ObservableCollection<IHomeViewModel> Pages { get { return _pages; } }

        public IHomeViewModel CurrentPage { get { return _currentPage; } set { Set(ref _currentPage, value); } }

        /// <summary>Forgets the pages (and so their views) and the current page.</summary>
        public void Clear()
        {
            CurrentPage = null;
            _pages.Clear();
        }
    }
}
