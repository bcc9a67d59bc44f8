/*
 * Renders a Xamarin.Forms article-details element as a RecyclerView laid out in a vertical
 * staggered grid. The element's first item is cast to ObservedBrarivanArticleDetailsCollection,
 * and that one collection drives three things: the column count, the adapter's data and change
 * notifications. OnElementChanged inflates the view and wires it to that collection.
 * OnDetailsChanged turns collection events into adapter refreshes, and OnElementPropertyChanged
 * re-reads the column count when the tile width changes. Dispose removes the collection handler.
 * On API level 16 and below, a touch listener keeps an enclosing ScrollView from taking over
 * gestures inside the grid.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.model;
using calletia.forms;
using calletia.shared;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Object = Java.Lang.Object;
using calletia.Droid;

namespace calletia.android
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that code listening to the renderer itself can observe
    /// BrarivanArticleTileWidth.
    /// </summary>
    public class BrarivanArticleDetailsCollectionViewRenderer : ViewRenderer<BrarivanArticleDetailsCollectionView, RecyclerView>, INotifyPropertyChanged
    {
        #region Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is the inflated grid that is handed to SetNativeControl. It is null before the
        /// first element is attached, after the element changes and after disposal.
        /// </summary>
        private RecyclerView collectionView;
        /// <summary>
        /// Dispose may be called more than once, and this flag keeps the cleanup below to a single
        /// run.
        /// </summary>
        private bool disposedYet;
        /// <summary>
        /// Keeps the collection that has OnDetailsChanged attached, so the handler can be removed
        /// later.
        /// </summary>
        private ObservedBrarivanArticleDetailsCollection collection;
        #endregion

        #region Properties

        public double BrarivanArticleTileWidth
        {
            get { return Element.BrarivanArticleTileWidth; }
        }

        public double BrarivanArticleTileHeight
        {
            get { return SharedResources.BrarivanArticleTileHeight; }
        }

        public double BrarivanArticleTileMaximumRowsOrColumns
        {
            get { return 10.0; }
        }

        #endregion
        
        #region Create / Delete

        protected override void Dispose(bool disposing)
        {
            // The base cleanup runs first, and this renderer's own references are cleared
            // afterwards.
            base.Dispose(disposing);

            try
            {
                if (!disposedYet)
                {
                    disposedYet = true;

                    // The collection handler is removed only inside this check, so it is detached
                    // only while a RecyclerView still exists.
                    if (collectionView != null)
                    {
                        if (collection != null)
                        {
                            collection.CollectionChanged -= OnDetailsChanged;
                            collection = null;
                        }

                        collectionView.Dispose();
                        collectionView = null;
                    }
            
	            }
            }
            catch (Exception ex)
            {
                // Exceptions raised during cleanup go to the app's handler and are not propagated.
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
            
        }
        
        #endregion

        protected override void OnElementChanged(ElementChangedEventArgs<BrarivanArticleDetailsCollectionView> e)
        {
            base.OnElementChanged(e);

            if (e == null)
            {
                return;
            }

            // When the element is replaced, the old collection is unsubscribed and the old
            // RecyclerView reference is dropped without being disposed.
            if ((e.OldElement != null) && (collectionView != null))
            {
                if (collection != null)
                {
                    collection.CollectionChanged -= OnDetailsChanged;
                    collection = null;
                }
                
                collectionView = null;
            }

            if (e.NewElement != null)
            {

                // The view is inflated with no root, and SetNativeControl then makes this renderer
                // its parent.
                collectionView = (RecyclerView) LayoutInflater.From(Context).Inflate(Resource.Layout.BrarivanArticleCollectionView, null);

                // This step is outside any try block, so an empty Items list or a first item of
                // another type throws to the caller. MAXCOLSPAN sets the span count; for example,
                // a value of 3 gives three vertical columns.
                StaggeredGridLayoutManager mStaggeredGridLayoutManager = new StaggeredGridLayoutManager (((ObservedBrarivanArticleDetailsCollection)e.NewElement.Items[0]).MAXCOLSPAN, StaggeredGridLayoutManager.Vertical);

                // Declares that the RecyclerView's own size does not depend on adapter contents,
                // so item changes do not force the RecyclerView itself to be laid out again.
                collectionView.HasFixedSize = true;
                collectionView.SetLayoutManager(mStaggeredGridLayoutManager);
                collectionView.SetAdapter(new BrarivanArticleDetailsRecyclerViewAdapter(e.NewElement.Items[0], Context));

                collection = (ObservedBrarivanArticleDetailsCollection)e.NewElement.Items[0];
                // The handler is attached after the adapter is set, so every notification finds an
                // adapter to refresh.
                collection.CollectionChanged += OnDetailsChanged;

                if ((int) Build.VERSION.SdkInt <= 16)
                {
                    collectionView.AddOnItemTouchListener(new MyOnItemTouchListener());
                }

                
                //dynamically scaling the margin around the collection view based on the theme mulitplier
                int margin = (int) (Context.Resources.GetDimensionPixelSize(Resource.Dimension.activity_half_margin) * SharedResources.THEME_FACTOR);
                // The margin is truncated to whole pixels. For example, a 9 px half margin times a
                // factor of 1.25 gives 11.25, which becomes 11 px on the left and right with no
                // top or bottom padding.
                collectionView.SetPadding(margin,0, margin,0);

                SetNativeControl(collectionView);
                
            }

        }

        /// <summary>
        /// A Replace event rebinds only the item at NewStartingIndex; replacing item 4 redraws
        /// position 4 alone. Add, Remove, Move and Reset all rebind the whole data set.
        /// </summary>
        private void OnDetailsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
	            switch (e.Action)
	            {
		            case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
			            collectionView.GetAdapter().NotifyItemChanged(e.NewStartingIndex);
			            break;
		            default:
			            collectionView.GetAdapter().NotifyDataSetChanged();
			            break;
	            }
            }
            catch (Exception ex)
            {
                DefaultXamarinActivity.getFoodApp().handleException(ex);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only a "TileWidth" change is handled. It is re-raised as BrarivanArticleTileWidth for
            // this renderer's own listeners, and the column count is re-read from the first
            // collection.
            if (e.PropertyName == "TileWidth" && Control != null)
            {
                try
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("BrarivanArticleTileWidth"));
                    }

                    // The span count is written only when it differs. For example, if a width
                    // change moves MAXCOLSPAN from 2 to 3, the grid is laid out again with three
                    // columns.
                    if (((StaggeredGridLayoutManager)(collectionView.GetLayoutManager())).SpanCount != ((ObservedBrarivanArticleDetailsCollection)Element.Items[0]).MAXCOLSPAN)
                    {
                        ((StaggeredGridLayoutManager)(collectionView.GetLayoutManager())).SpanCount = (((ObservedBrarivanArticleDetailsCollection)Element.Items[0]).MAXCOLSPAN);
                    }

                }
                catch (Exception ex)
                {
                    DefaultXamarinActivity.getFoodApp().handleException(ex);
                }
                
            }
        }
        
        /// <summary>
        /// Walks up to find the child of the nearest ScrollView and calls
        /// RequestDisallowInterceptTouchEvent(true) on it. That request travels up through the
        /// parents, so the ScrollView stops stealing vertical drags from the grid.
        /// </summary>
        private sealed class MyOnItemTouchListener : Java.Lang.Object, RecyclerView.IOnItemTouchListener
        {
            private bool searchYet;
            private IViewParent _viewToDisableScrolling;
            private float mLastX;
            private float mLastY;
            private float mStartY;
            private bool mIsBeingDragged;

            /// <summary>
            /// Stores the view whose parent is the ScrollView, not the ScrollView itself. searchYet
            /// is set before the walk, so the search runs only once, even when no ScrollView is
            /// found.
            /// </summary>
            void searchParent(RecyclerView recyclerView)
            {
                searchYet = true;
                //search for the overlaying scrollview and save it as member!!

                IViewParent currentView = recyclerView;

                do
                {
                    if (currentView == null) 
                    { 
                        break;
                    }

                    if (currentView.Parent is Android.Widget.ScrollView)
                    {
                        _viewToDisableScrolling = currentView;
                        break;
                    }

                    currentView = currentView.Parent;
	 
                } while (currentView != null);


            }

            public bool OnInterceptTouchEvent(RecyclerView recyclerView, MotionEvent Event)
            {
                var action = Event.Action;
                
                // The search waits for the first touch, when the RecyclerView is attached to its
                // parents, and its result is cached, including a null result.
                if (!searchYet)
                {
                    searchParent(recyclerView);
                }

                if (_viewToDisableScrolling == null){ return false; }

                switch (action)
                {
                    case MotionEventActions.Down:
                        mLastX = Event.GetX();
                        mLastY = Event.GetY();
                        mStartY = mLastY;
                        // The request is made at touch-down, before any movement is seen.
                        _viewToDisableScrolling.RequestDisallowInterceptTouchEvent(true);
                        mIsBeingDragged = false;
                        break;
					case MotionEventActions.Move:
			            float x = Event.GetX();
			            float y = Event.GetY();
			            float diffX = Math.Abs(x - mLastX);
			            float diffY = Math.Abs(y - mLastY);
			            float yy = y - mStartY;

			            // Differences are measured from the touch-down point, because mLastX and
			            // mLastY are set only on Down. Moving from (50,100) to (51,104) gives
			            // diffY 4 > diffX 1 and |4| > 3, so the touch counts as a drag.
			            if (!mIsBeingDragged && diffY > diffX && Math.Abs(yy) > 3f)
			            {
				            mIsBeingDragged = true;
				            _viewToDisableScrolling.RequestDisallowInterceptTouchEvent(true);
			            }
			            _viewToDisableScrolling.RequestDisallowInterceptTouchEvent(true);
			        break;
                }

                // The listener never intercepts, so the RecyclerView and its items still handle
                // every event as usual.
                return false;
            }

            public void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept)
            {
            }

            public void OnTouchEvent(RecyclerView recyclerView, MotionEvent Event)
            {
            }
        }
    }


}
