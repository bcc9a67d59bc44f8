/*
 * Adapts a live, possibly incrementally loading list of articles to an Android SwipeListView,
 * where each row has a front view and three swipe-revealed action buttons. Change events from the
 * source list are debounced on a worker thread. They are then copied on the GUI thread into a
 * snapshot list, which is the only list that Count, the indexer and GetView read. GetItemViewType
 * encodes each row's look as a bit mask, and GetView reuses a recycled row only when its stored
 * mask matches before renderData binds text, images, icons and animations. Button taps pass
 * through a delayed worker and then a GUI runnable to menu-action handlers or an edit dialog, and
 * Dispose stops events, pending refreshes and loads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.lists;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.lang;
using com.biz.brarivan.j2pcl.util;
using FortySevenDeg.SwipeListView;
using calletia.forms;
using calletia.shared;
using UniversalImageLoader.Core;
using UniversalImageLoader.Core.Display;
using calletia.Droid;

namespace calletia.android
{
	/// <summary>
	/// T is the element type of the source list; the base class is typed on BrarivanArticle, so the
	/// indexer hands items out as BrarivanArticle.
	/// </summary>
	public class NativeAndroidListViewAdapter4BrarivanArticle<T> : BaseAdapter<BrarivanArticle> where T : BrarivanArticle {
		private readonly 	IBrarivanDataBeanContext _dataBeanContext;
		
		/// <summary>
		/// Bit flags that GetItemViewType combines into one int describing a row; each is a
		/// distinct power of two, so any mix can be tested with a bitwise and. The four template
		/// bits, 16 to 128, choose the layout, while the others adjust decoration, buttons and
		/// animation.
		/// </summary>
		private const int ListViewCellOpen = 1;
		private const int ListViewCellSelected = 2;
		private const int ListViewCellAccessory = 4;
		private const int ListViewCellSlideLeftIn = 8;
		
		private const int ListViewCell4HeaderTemplate = 16;
		private const int ListViewCell4BrarivanArticleBSPMETemplate = 32;
		private const int ListViewCell4BrarivanArticleNoImageTemplate = 64;
		private const int ListViewCell4BrarivanArticleTemplate = 128;
		
		private const int ListViewCellUnavailable = 256;
		private const int ListViewCellDeleted = 512;
		private const int ListViewCellBSPTinfoEdit1 = 1024;
		private const int ListViewCellInfo = 2048;
		private const int ListViewCellHelp = 4096;
		private const int ListViewCellZoom = 8192;
		
		private const int ListViewCellSmallPosInfo = 16384;
		private const int ListViewCellExcel = 32768;
		private const int ListViewCellEditPosME = 65536;
		
		/// <summary>
		/// Snapshot that Count, the indexer and GetView read; it is refilled from realTableItems
		/// only on the GUI thread, so the list view never sees the source change between two
		/// notifications.
		/// </summary>
		private readonly IList<T> tableItems = new List<T>();
		/// <summary>
		/// Live source list whose change events drive refreshes; it may also implement
		/// ISupportIncrementalLoading.
		/// </summary>
		private IList<T> realTableItems;

        /// <summary>
        /// Recently added or replaced items with the time until which a fade-in still applies;
        /// renderData consumes each entry the first time that item's row is drawn.
        /// </summary>
        private Hashtable<T, AnimatedCell> animateItems = new Hashtable<T, AnimatedCell>();
        /// <summary>
        /// Set to the element's first-impression key once a row has been drawn with the slide-in
        /// animation; stays null otherwise.
        /// </summary>
        public string AnimatedFirstImpressionKey { get; private set; }

        /// <summary>
        /// Pending fade-in for one item: the change action and its millisecond deadline.
        /// </summary>
        private sealed class AnimatedCell : Java.Lang.Object {
            public NotifyCollectionChangedAction action { get; set; } 
            public long stmp { get; set; }
        }

        /// <summary>
        /// Cached child views of one row, stored in the row root's Tag, together with the view-type
        /// mask the row was built for; a null view field means that view is absent or unused for
        /// this type.
        /// </summary>
        private sealed class ViewCellFields : Java.Lang.Object {
            public int type { get; set; }
            public RelativeLayout frontview { get; set; }
            public LinearLayout backview { get; set; }
            public Button[] backviewbtns { get; set; }
            public TextView tv1 { get; set; }
            public TextView tv2 { get; set; }
            public TextView tv3 { get; set; }
            public TextView tv4 { get; set; }
            public TextView tv5 { get; set; }
            public Button btn1 { get; set; }
            public Button btn1small { get; set; }
            public ImageView iv1 { get; set; }
            public View v1 { get; set; }
            public View v2 { get; set; }
            public View v3 { get; set; }
            public View v4 { get; set; }
            public Button edit1btn { get; set; }
        }

        /// <summary>
        /// Tag payload of a clickable row button: the action and the item to run it for, or
        /// showMore to hand the item to the element instead.
        /// </summary>
        private sealed class RowAction : Java.Lang.Object {
            public bool showMore { get; set; }
            public IFoodAppMenueAction action { get; set; }
            public T bean { get; set; }
        }
		
		private readonly Activity context;
		private readonly FoodApp foodApp;
		private readonly SwipeListView listView;
        private readonly NativeListView2T<T> element;

        /// <summary>
        /// Set once in Dispose; the entry points and GUI callbacks check it and return early.
        /// </summary>
        private bool disposedYet;
		private bool collchangedAdded;

		/// <summary>
		/// True when the source supports incremental loading; checkIncrementalLoad additionally
		/// requires that the source still reports more items, and it gates loadMoreData in GetView.
		/// </summary>
		private bool canIncrementalLoad = false;
        private bool checkIncrementalLoad = false;
		
		private readonly ImageLoader imageLoader;
        private DisplayImageOptions userimgoptions;
        private readonly AndroidSmallImageServletConverter imgConverter;
		/// <summary>
		/// Moment 1500 ms after construction; rows typed before it get the slide-in flag.
		/// </summary>
		private readonly long firstImpressionStmp;
	    /// <summary>
	    /// Starts true only if the element has a first-impression key, and turns false for good
	    /// once firstImpressionStmp passes.
	    /// </summary>
	    private bool checkAnimationOnFirstImpression;

		private readonly int hpadding;
		private readonly int vpadding;
		
		/// <summary>
		/// Edit mode taken from the element; it switches which item property selects the
		/// highlighted template, the button texts and the default button action.
		/// </summary>
		private readonly bool iseditposme;
#pragma warning disable 1591
		public NativeAndroidListViewAdapter4BrarivanArticle(Activity context, IList<T> items, SwipeListView listView, NativeListView2T<T> element)
#pragma warning restore 1591
		{
			// items must implement IBrarivanDataBeanBindable, or this cast throws; its context
			// supplies the menu actions and handles them.
			this._dataBeanContext = ((IBrarivanDataBeanBindable)items).DataBeanContext;
			this.context = context;
			this.foodApp = DefaultXamarinActivity.getFoodApp();
			this.listView = listView;
			this.element = element;
			
			imageLoader = ImageLoader.Instance;
			
			firstImpressionStmp = DateTimeHelperClass.CurrentUnixTimeMillis() + 1500L;
											
			checkAnimationOnFirstImpression = element.AnimateRowActionsOnFirstImpressionKey != null;

		    AnimatedFirstImpressionKey = null;
		    iseditposme = element.TableViewEditPosME;
		    _onRowMenuClickListener = new OnRowMenuClickListener(this);
			// In edit mode the default action depends on which prototype field is set, with EKP0
			// checked first; if neither is set, _defmeaction stays null. Outside edit mode it is
			// always the mate action.
			if (iseditposme) {
				if (element.BeanPrototyp.EKP0 != null) {
					_defmeaction = new FoodAppMenueAction(ServerEventType4FoodAppConst.EKP_DML, MenuActionDescriptor.XMENUACTION_31_DEFAULT, "");
				} else if (element.BeanPrototyp.LGP0 != null) {
					_defmeaction = new FoodAppMenueAction(ServerEventType4FoodAppConst.LGP_DML, MenuActionDescriptor.XMENUACTION_31_DEFAULT, "");
				}
			} else {
	            _defmeaction = new FoodAppMenueAction(ServerEventType4FoodAppConst.BSP_DML, MenuActionDescriptor.XMENUACTION_10_MATE, "");
			}
		    // Assigning Items subscribes to change events and schedules the first snapshot copy,
		    // so Count stays 0 until that GUI step runs.
		    this.Items = items;
            imgConverter = UIConstant._AndroidSmallImageServletConverter;
            // Pixel size scaled by the theme factor; half of it is used as the corner radius,
            // which makes thumbnails of that size round.
            int smallImageSize = (int)(context.Resources.GetDimensionPixelSize(Resource.Dimension.SmallImageSize) * SharedResources.THEME_FACTOR);

            // Thumbnails stay transparent while loading and fall back to the single-item drawable
            // when the URL is empty or loading fails; results are cached in memory and on disk.
            userimgoptions  = new DisplayImageOptions.Builder()
                .Displayer(new RoundedBitmapDisplayer(smallImageSize / 2))
                .ShowImageOnLoading(Android.Resource.Color.Transparent)
                .ShowImageForEmptyUri(Resource.Drawable.singleitem)
                .ShowImageOnFail(Resource.Drawable.singleitem)
                .CacheInMemory(true)
                .CacheOnDisk(true)
                .Build();

            // Paddings are read once and reapplied whenever a row's background changes.
            hpadding = (int)(context.Resources.GetDimensionPixelSize(Resource.Dimension.SmallPadding) * SharedResources.THEME_FACTOR);
            vpadding = (int)(context.Resources.GetDimensionPixelSize(Resource.Dimension.SmallVerticalPadding) * SharedResources.THEME_FACTOR);
		}
		
		private IList<T> Items {
			set {
				// Detach from the old list before the swap, so events from a replaced list no
				// longer reach this adapter.
				stopObserveCollectionEvents(realTableItems);
				realTableItems = value;
				observeCollectionEvents(realTableItems);

                // ReSharper disable once InconsistentlySynchronizedField
                canIncrementalLoad = realTableItems is ISupportIncrementalLoading;
                checkIncrementalLoad = canIncrementalLoad ? ((ISupportIncrementalLoading)realTableItems).HasMoreItems : false;

				// Even a list without change events gets its first snapshot through this call.
				NotifyDataSetChangedAfterCollectionChange();
			}
		}

		/// <summary>
		/// Any exception from processing goes to the app's handler, and the finally block schedules
		/// a refresh in every case, including when processing returned early or threw.
		/// </summary>
		private void OnCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e) {
			try {
				OnCollectionChanged0(sender, e);
			}
			catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
			finally {
				NotifyDataSetChangedAfterCollectionChange();
			}
		}
		
		private void OnCollectionChanged0(Object sender, NotifyCollectionChangedEventArgs e) {
			if (sender == null)
				return;

			if (e == null)
				return;

			if (disposedYet)
				return;

            // ReSharper disable once InconsistentlySynchronizedField
			checkIncrementalLoad = canIncrementalLoad ? ((ISupportIncrementalLoading)realTableItems).HasMoreItems : false;

			// Items are cast to T; an event carrying other types would throw here and be reported
			// by the caller's handler.
			IList<T> newItems = e.NewItems != null && e.NewItems.Count > 0 ? e.NewItems.Cast<T>().ToList() : null;
			
			
			bool newItemAddedAction = false;
			// Add and Replace mark their new items for a fade-in, and Reset drops all pending
			// fades; other actions animate nothing.
			switch(e.Action) {
			    case NotifyCollectionChangedAction.Add:
			        newItemAddedAction = true;
			        break;
			    case NotifyCollectionChangedAction.Replace:
			        newItemAddedAction = true;
			        break;
			    case NotifyCollectionChangedAction.Reset:
			        animateItems.Clear();
			        break;
			}
			
			if (newItemAddedAction && newItems != null) {
                // apply animation
                long aniStmp = DateTimeHelperClass.CurrentUnixTimeMillis() + 500L;

                foreach (T bean in newItems) {
                    this.animateItems[bean] = new AnimatedCell() {action = e.Action, stmp = aniStmp };
                }
            }
		}
		
        private void observeCollectionEvents(IList<T> alist) {
            if (disposedYet)
                return;

            // collchangedAdded keeps the handler from being attached twice.
            if (alist != null && !collchangedAdded && alist is INotifyCollectionChanged) {
                ((INotifyCollectionChanged) alist).CollectionChanged += OnCollectionChanged;
                collchangedAdded = true;
            }
        }

        private void stopObserveCollectionEvents(IList<T> oldlist){
            if (oldlist != null && collchangedAdded && oldlist is INotifyCollectionChanged) {
                ((INotifyCollectionChanged) oldlist).CollectionChanged -= OnCollectionChanged;
            }
            // Cleared even when nothing was detached, so the following observeCollectionEvents can
            // attach to the new list.
            collchangedAdded = false;
        }

#pragma warning disable 1591
		public override BrarivanArticle this[int position] {
			get {
				return tableItems[position];
			}
		}

		public override int Count {
			get {
				return tableItems.Count;
			}
		}

		/// <summary>
		/// Ids are positions, so they change whenever rows move.
		/// </summary>
		public override long GetItemId(int position) {
			return position;
		}
#pragma warning restore 1591
		
		public override void NotifyDataSetChanged(){
			base.NotifyDataSetChanged();
		}

	    /// <summary>
	    /// Single-slot array used both as the lock and as the shared state: 0 means no refresh is
	    /// pending, and any other value is the millisecond deadline after which the pending refresh
	    /// may run.
	    /// </summary>
	    private long[] notifyDataSetChangedAfterCollectionChange = new long[1];
	    /// <summary>
	    /// Debounces bursts of changes. Each call moves the deadline to now + 100 ms; if a refresh
	    /// is already pending, the call only moves the deadline and wakes the waiting worker,
	    /// otherwise it starts the worker. Example: changes at t=0 and t=60 set deadlines 100 and
	    /// then 160, and the list refreshes once, at about 160.
	    /// </summary>
	    private void NotifyDataSetChangedAfterCollectionChange() {
		    if (disposedYet)
			    return;

	        lock (notifyDataSetChangedAfterCollectionChange) {
	            long stmp = DateTimeHelperClass.CurrentUnixTimeMillis() + 100L;
	            if (notifyDataSetChangedAfterCollectionChange[0] > 0) {
	                notifyDataSetChangedAfterCollectionChange[0] = stmp;
	                Monitor.PulseAll(notifyDataSetChangedAfterCollectionChange);
	                return;
	            }

	            notifyDataSetChangedAfterCollectionChange[0] = stmp;
	            BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), NotifyDataSetChangedAfterCollectionChangeAsync, null);
            }
		}

		/// <summary>
		/// Runs on a worker thread and sleeps until the deadline stops moving.
		/// </summary>
		private void NotifyDataSetChangedAfterCollectionChangeAsync(IAsyncRunnableParameters p) {
		    lock (notifyDataSetChangedAfterCollectionChange) {
		        if (notifyDataSetChangedAfterCollectionChange[0] <= 0) {
		            return;
		        }
		        
		        bool wait;
		        // Monitor.Wait releases the lock so that callers can move the deadline. After each
		        // wake-up or timeout the remaining time is recomputed, and the loop ends only once
		        // the deadline has passed.
		        do {
		            long started = DateTimeHelperClass.CurrentUnixTimeMillis();
		                
		            long diff = notifyDataSetChangedAfterCollectionChange[0] - started;
		            wait = false;
		            if (diff > 0) {
		                Monitor.Wait(notifyDataSetChangedAfterCollectionChange, TimeSpan.FromMilliseconds(diff));
		                wait = true;
		            }
		        } while (wait);

		        // Dispose resets the slot to 0 while the worker waits, which ends the worker
		        // without a refresh.
		        if (notifyDataSetChangedAfterCollectionChange[0] <= 0) {
                    return;
                }
		        
		        // The slot is cleared while the lock is still held, so a change arriving after
		        // this sees 0 and starts a fresh worker for itself.
		        BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), NotifyDataSetChangedAfterCollectionChangeGUI, null);
		        notifyDataSetChangedAfterCollectionChange[0] = 0;
		    }
		}

	    /// <summary>
	    /// GUI thread only: copies the live list into the snapshot and notifies, so the list view
	    /// reads consistent counts and items.
	    /// </summary>
	    private void NotifyDataSetChangedAfterCollectionChangeGUI(IGUIRunnableParameters p) {
		    if (disposedYet)
			    return;

			tableItems.Clear();
		    ((List<T>) tableItems).AddRange(realTableItems);

            NotifyDataSetChanged();
	    }

	    /// <summary>
	    /// Updates a visible row in place: it finds the front view through the position tag set in
	    /// GetView, swaps the left-edge drawable and reapplies the padding after the background
	    /// change. Rows that are not on screen are not found and are simply rebuilt on their next
	    /// draw.
	    /// </summary>
	    private void toggleSelection(T aitem, BrarivanArticle abean, bool selected) {
            if (abean != null) {
                int position = tableItems.IndexOf(aitem);
                if (position >= 0 && position < tableItems.Count) {
					var v = (RelativeLayout) listView.FindViewWithTag(Java.Lang.Integer.ValueOf(position));
                    if (v != null) {
                        if (selected) {
                            v.SetBackgroundResource(getCellLeftDecorationSelected(abean));
                        } else {
                            v.SetBackgroundResource(getCellLeftDecoration(abean));
                        }
                        v.SetPadding(hpadding, vpadding, hpadding, vpadding);

                        // Walks up from the front view to the row root holding ViewCellFields and
                        // flips the selected bit in its stored type. This keeps the stored type
                        // equal to what GetItemViewType now returns, so GetView keeps reusing the
                        // row.
                        IViewParent parent = v.Parent;
                        do {
                            if (parent == null) {
                                break;
                            }
                            if (parent is View && ((View)parent).Tag is ViewCellFields) {
                                if (selected) {
                                    ((ViewCellFields) ((View) parent).Tag).type |= ListViewCellSelected;
                                }
                                else {
                                    ((ViewCellFields) ((View) parent).Tag).type &= ~ListViewCellSelected;
                                }
                                break;
                            }

                            parent = parent.Parent;
                        } while (parent != null);
                    }
                }
            }
        }

	    /// <summary>
	    /// Compares by reference, so passing the same item twice does nothing; a null side is
	    /// skipped inside toggleSelection.
	    /// </summary>
	    public void markSelection(T oldItem, T newItem) {
		    if (disposedYet)
			    return;

            BrarivanArticle oldBean = oldItem;
            BrarivanArticle newBean = newItem;

            if (oldBean == newBean)
            {
                // no selection change
                return;
            }

            toggleSelection(oldItem, oldBean, false);

            toggleSelection(newItem, newBean, true);
        }
		
		// required by android
		public override View GetView(int position, View convertView, ViewGroup parent) {
			T bean = tableItems[position];
			
			View view = convertView;
			// A recycled view is reused only if it was built for exactly the same mask; any
			// difference, including the selected or slide-in bits, causes a new row to be
			// inflated.
			int type = GetItemViewType(position);
			if (view != null) {
				if (view.Tag == null || ((ViewCellFields) view.Tag).type != type) {
					view = null;
				}
			}
			
			if (view == null) {
				View child;
				// Header rows pick their layout by flag priority: config, then info, help and
				// zoom, else the plain header. All other rows share one content layout.
				if ((type & ListViewCell4HeaderTemplate) != 0) {
					if ((type & ListViewCellBSPTinfoEdit1) != 0) {
						child = context.LayoutInflater.Inflate(Resource.Layout.listheader_config, null);
					} else if ((type & ListViewCellInfo) != 0) {
						child = context.LayoutInflater.Inflate(Resource.Layout.listheader_info, null);
					} else if ((type & ListViewCellHelp) != 0) {
						child = context.LayoutInflater.Inflate(Resource.Layout.listheader_help, null);
					} else if ((type & ListViewCellZoom) != 0) {
						child = context.LayoutInflater.Inflate(Resource.Layout.listheader_zoom, null);
					} else {
						child = context.LayoutInflater.Inflate(Resource.Layout.listheader, null);
					}
				}
				else {
					child = context.LayoutInflater.Inflate(Resource.Layout.listitem_content, null);
				}

				// The outer row layout supplies the front view and the back view with the swipe
				// buttons; the content is placed inside the front view's frame.
				view = context.LayoutInflater.Inflate(Resource.Layout.listitem, null);

				var frontview = view.FindViewById<RelativeLayout>(Resource.Id.singlerowlayout1);
				var front_sessioncontent = frontview.FindViewById<FrameLayout>(Resource.Id.TEMPLATE00_sessioncontent);
				front_sessioncontent.AddView(child);

				// The position tag lets toggleSelection and setupRowActions0 find this front view
				// with FindViewWithTag.
				frontview.Tag = Java.Lang.Integer.ValueOf(position);
				if ((type & ListViewCellSelected) != 0) {
					frontview.SetBackgroundResource(getCellLeftDecorationSelected(bean));
				}
				else {
					frontview.SetBackgroundResource(getCellLeftDecoration(bean));
				}
				
				frontview.SetPadding(hpadding, vpadding, hpadding, vpadding);
			}
			
			ViewCellFields fields = renderData(view, type, bean, position);
			
			listView.Recycle(view, position);
			
			// Drawing one of the last rows while the source still reports more items triggers a
			// load.
			if (checkIncrementalLoad && reachedEndOfList(position)) {
				loadMoreData();
			}
			
			return view;
		}
		
		private ViewCellFields renderData(View view, int type, T item, int position) {
			// Tag is null only for a freshly inflated row. In that case the child views are looked
			// up once, unused ones are hidden, and listeners and back buttons are set up; reused
			// rows go straight to binding.
			ViewCellFields fields = (ViewCellFields) view.Tag;
			
			view.ClearAnimation();
			
			if (fields == null) {
				fields = new ViewCellFields() {
                    frontview = view.FindViewById<RelativeLayout>(Resource.Id.singlerowlayout1),
                    backview = view.FindViewById<LinearLayout>(Resource.Id.lower_layout),
                    tv1 = view.FindViewById<TextView>(Resource.Id.singleitem_label),
                    tv2 = view.FindViewById<TextView>(Resource.Id.singleitem_description),
                    tv3 = view.FindViewById<TextView>(Resource.Id.singleitem_billgroupdesc),
                    tv4 = view.FindViewById<TextView>(Resource.Id.singleitem_produnitdesc),
                    tv5 = view.FindViewById<TextView>(Resource.Id.singleitem_standardprice),
                    btn1 = view.FindViewById<Button>(Resource.Id.singleitem_bsptbutton),
                    btn1small = view.FindViewById<Button>(Resource.Id.singleitem_bsptbutton_small),
                    iv1 = view.FindViewById<ImageView>(Resource.Id.singleitem_userimg),
                    v1 = view.FindViewById<View>(Resource.Id.singleitem_iconb1),
                    v2 = view.FindViewById<View>(Resource.Id.singleitem_iconb2),
                    v3 = view.FindViewById<View>(Resource.Id.singleitem_iconb3),
                    v4 = view.FindViewById<View>(Resource.Id.singleitem_iconb4),
                    edit1btn = view.FindViewById<Button>(Resource.Id.singleitem_edit1button),
                    type = type
				};
				
				view.Tag = fields;
				
				// Hidden views are nulled, so the binding code below skips them for as long as
				// this row is reused.
				if ((type & ListViewCell4BrarivanArticleBSPMETemplate) == 0 && fields.btn1 != null) {
					fields.btn1.Visibility = ViewStates.Gone;
					fields.btn1 = null;
				}

				if ((type & ListViewCellSmallPosInfo) == 0 && fields.btn1small != null) {
					fields.btn1small.Visibility = ViewStates.Gone;
					fields.btn1small = null;
				}

				// Excel rows show a fixed drawable. Nulling iv1 keeps the image loader from
				// replacing it and keeps the next check from hiding the container.
				if ((type & ListViewCellExcel) != 0 && fields.iv1 != null) {
					fields.iv1.SetImageResource(Resource.Drawable.printy);
					fields.iv1 = null;
				}

				if ((type & ListViewCell4BrarivanArticleTemplate) == 0 && fields.iv1 != null) {
					view.FindViewById<FrameLayout>(Resource.Id.singleitem_imagecontainer).Visibility = ViewStates.Gone;
					fields.iv1.Visibility = ViewStates.Gone;
					fields.iv1 = null;
				}
				
				if ((type & ListViewCellAccessory) == 0) {
					view.FindViewById<ImageView>(Resource.Id.singlerowimage2_accessory).Visibility = ViewStates.Gone;
				}

				// The big button fires the default action built in the constructor. Outside edit
				// mode its background reflects the deleted, unavailable or excel state, tested in
				// that order.
				if (fields.btn1 != null) {
					fields.btn1.SetOnClickListener(new OnRowMenuClickListener(this));
					fields.btn1.Tag = new RowAction()
					{
						showMore = false,
						action = _defmeaction
					};
					
					if (!iseditposme) {
						if ((type & ListViewCellDeleted) != 0) {
							fields.btn1.SetBackgroundResource(Resource.Drawable.circled_notavailable);
						}
						else if ((type & ListViewCellUnavailable) != 0) {
							fields.btn1.SetBackgroundResource(Resource.Drawable.circled_nolongeravailable);
						}
						else if ((type & ListViewCellExcel) != 0) {
							fields.btn1.SetBackgroundResource(Resource.Drawable.circled_excel);
						}
					} else {
						fields.btn1.SetTextColor(Color.White);
						fields.btn1.SetBackgroundResource(Resource.Drawable.circled_basket);
					}
				}
				
				// The small button gets a state background only in edit mode, with circled2 when
				// no state flag is set.
				if (fields.btn1small != null && iseditposme) {
					fields.btn1small.SetTextColor(ContextCompat.GetColorStateList(this.context, Resource.Color.listitemtextselector));
					
					if ((type & ListViewCellDeleted) != 0) {
						fields.btn1small.SetBackgroundResource(Resource.Drawable.circled_notavailable);
					}
					else if ((type & ListViewCellUnavailable) != 0) {
						fields.btn1small.SetBackgroundResource(Resource.Drawable.circled_nolongeravailable);
					}
					else if ((type & ListViewCellExcel) != 0) {
						fields.btn1small.SetBackgroundResource(Resource.Drawable.circled_excel);
					} else {
						fields.btn1small.SetBackgroundResource(Resource.Drawable.circled2);
					}
				}

				if (fields.edit1btn != null) {
					fields.edit1btn.SetOnClickListener(new OnRowMenuClickListener(this));
					fields.edit1btn.Tag = new RowAction()
					{
						showMore = false,
						action = new FoodAppMenueAction(ServerEventType4FoodAppConst.BSP_DML, MenuActionDescriptor.XMENUACTION_11_EDITBSPTINFO, foodApp.Resources.getString("action_edit1_bsptinfo"))
					};
				}

				// Back buttons are filled only here, when the row is first built;
				// setupRowActions(int) refreshes them for a visible row.
				this.setupRowActions(item, fields, position);
			}
			
			if (fields.frontview != null) {
				// Refresh the position tag, since a reused row may now show another position.
				fields.frontview.Tag = Java.Lang.Integer.ValueOf(position);
			}
			if (fields.tv1 != null ) {
				fields.tv1.Text = item.getPrimarySelectionLabel(foodApp);
			}
			if (fields.tv2 != null) {
				fields.tv2.Text = item.Name;
			}
			if (fields.tv3 != null) {
				fields.tv3.Text = (string) SharedConverter.brarivanArticleGroupConverter.Convert(item, null, null, null);
			}
			if (fields.tv4 != null) {
				fields.tv4.Text = (string) SharedConverter.brarivanArticlePAKEConverter.Convert(item, null, "pake", null);
			}
			if (fields.tv5 != null) {
				fields.tv5.Text = (string) SharedConverter.brarivanArticlePRSEConverter.Convert(item, null, "prse", null);
			}
			// Reused rows keep their RowAction tags, so the item is rebound to them on every draw.
			if (fields.btn1 != null) {
				// The big and small buttons pass swapped converter parameters, so in either mode
				// each shows the counterpart of the other.
				fields.btn1.Text = (string) SharedConverter.brarivanArticleClassicRowConverter.Convert(item, null, iseditposme ? "posme" : "bspme", null);
				
				((RowAction)fields.btn1.Tag).bean = item;
			}
			if (fields.btn1small != null) {
				fields.btn1small.Text = (string) SharedConverter.brarivanArticleClassicRowConverter.Convert(item, null, iseditposme ? "bspme" : "posme", null);
			}
			if (fields.edit1btn != null) {
				((RowAction)fields.edit1btn.Tag).bean = item;
			}
			if (fields.iv1 != null) {
			    // The converter turns the item into a thumbnail URL; the display options handle
			    // empty URLs and failures.
			    var smallImageUrl = (string) imgConverter.Convert(item, null, null, null);
				imageLoader.DisplayImage(smallImageUrl, fields.iv1, userimgoptions);
			}

		    // Only v1 is checked; the code treats the four icon views as present together.
		    if (fields.v1 != null) {
		        fields.v1.SetBackgroundResource((bool) SharedConverter.brarivanArticleIconConverter.Convert(item, null, "prins_icon_on", null) ? Resource.Drawable.icon_prins_on : Resource.Drawable.icon_prins_off);
		        fields.v2.SetBackgroundResource((bool) SharedConverter.brarivanArticleIconConverter.Convert(item, null, "ingredients_icon_on", null) ? Resource.Drawable.icon_ingredients_on : Resource.Drawable.icon_ingredients_off);
		        fields.v3.SetBackgroundResource((bool) SharedConverter.brarivanArticleIconConverter.Convert(item, null, "wstprse_icon_on", null) ? Resource.Drawable.icon_wstprse_on : Resource.Drawable.icon_wstprse_off);
		        fields.v4.SetBackgroundResource((bool) SharedConverter.brarivanArticleIconConverter.Convert(item, null, "bspme_icon_on", null) ? Resource.Drawable.icon_bspme_on : Resource.Drawable.icon_bspme_off);
		    }

            // A null lookup means no pending fade. The entry is removed whether or not its
            // deadline has passed, so each item fades in at most once.
            AnimatedCell animateCell = this.animateItems[item];
			if (animateCell != null) {
				if (DateTimeHelperClass.CurrentUnixTimeMillis() <= animateCell.stmp) {
					// apply animation
					var animation = AnimationUtils.LoadAnimation(this.context, Android.Resource.Animation.FadeIn);
					animation.StartOffset = 0L;
					animation.Duration = 750L;
					view.StartAnimation(animation);
				}
				this.animateItems.Remove(item);
			}
			// The slide-in is staggered by position with an offset of 100 × (position + 3) ms, so
			// row 0 starts at 300 ms and row 5 at 800 ms.
			if ((type & ListViewCellSlideLeftIn) != 0) {
				if (fields.frontview != null) {
					fields.frontview.ClearAnimation();
					
					var animation = AnimationUtils.LoadAnimation(this.context, Android.Resource.Animation.SlideInLeft);
					animation.StartOffset = 100L * (position + 3L);
					animation.Duration = 750L;

					fields.frontview.StartAnimation(animation);
					
					AnimatedFirstImpressionKey = element.AnimateRowActionsOnFirstImpressionKey;
				}
			}

			return fields;
		}
		
		/// <summary>
		/// Setups the row actions.
		/// </summary>
		/// <param name="apos">The position.</param>
		public void setupRowActions(int apos) {
			// Errors are reported to the app's handler instead of reaching the caller.
			try {
				setupRowActions0(apos);
			}
			catch (Exception ex) {
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}
		
		private void setupRowActions0(int apos) {
			if (disposedYet)
				return;

			RelativeLayout v = null;
			// Only a row that is on screen can be updated; FindViewWithTag yields null for
			// positions without a view.
			if (apos >= 0 && apos < tableItems.Count) {
				v = (RelativeLayout)listView.FindViewWithTag(Java.Lang.Integer.ValueOf(apos));
			}
			if (v == null) return;

			View parent = (View) v.Parent;
			// Climbs at most five ancestors looking for the row root that holds ViewCellFields; if
			// none is found, the call does nothing.
			int varlen = 5;
			do {
				if (parent == null) {
					break;
				}
				if (parent.Tag == null || !(parent.Tag is ViewCellFields)) {
					parent = (View) parent.Parent;
					varlen--;
				} else {
					setupRowActions(tableItems[apos], (ViewCellFields) parent.Tag, apos);
					return;
				}
			} while (varlen > 0);
		}
		
		/// <summary>
		/// Action for the big button; null in edit mode when the prototype has neither EKP0 nor
		/// LGP0.
		/// </summary>
		private readonly IFoodAppMenueAction _defmeaction;
	    private readonly OnRowMenuClickListener _onRowMenuClickListener;

		/// <summary>
		/// Fills the three back buttons from the item's menu actions, taking only MENU entries in
		/// list order with one cursor shared across the buttons. The first two buttons show an
		/// action label, and the third becomes a more button that is enabled when a third MENU
		/// action exists. Example: [MENU a, non-menu b, MENU c, MENU d] gives a, c and an enabled
		/// more button; with only a, buttons two and three are disabled.
		/// </summary>
		private void setupRowActions(T bean, ViewCellFields fields, int position) {
			IList<IFoodAppMenueAction> beanMenuActions = getDataBeanMenuActions(bean);

			Button[] backviewbtns = fields.backviewbtns;
			// The buttons are looked up once per row and cached in the fields.
			if (backviewbtns == null) {
				backviewbtns = new Button[] {
                    fields.backview.FindViewById<Button>(Resource.Id.lower_button1),
                    fields.backview.FindViewById<Button>(Resource.Id.lower_button2),
                    fields.backview.FindViewById<Button>(Resource.Id.lower_button3)
				};
				fields.backviewbtns = backviewbtns;
			}

			int apos = 0;
			int pos = 0;
			foreach (var btn in backviewbtns) {
				IFoodAppMenueAction beanMenuAction = null;
				bool showMore = false;
				
				while (beanMenuActions != null && beanMenuActions.Count > pos) {
					beanMenuAction = beanMenuActions[pos];
					pos++;
					if (beanMenuAction != null && beanMenuAction.ActionType == MenuActionType.MENU) {
						break;
					}
					beanMenuAction = null;
				}
				
				if (apos == 0 || apos == 1) {
					if (beanMenuAction != null) {
						// Spaces become line breaks, so labels span several lines inside the
						// buttons.
						btn.Text = DefaultXamarinActivity.getFoodApp().Resources.getString(beanMenuAction.Label).Replace(" ", "\n");
						btn.Enabled = true;
					} else {
						btn.Text = null;
						btn.Enabled = false;
					}
				} else {
					showMore = true;
					if (beanMenuAction != null) {
						btn.Text = DefaultXamarinActivity.getFoodApp().Resources.getString("action_more_swipe_left_menu").Replace(" ", "\n");
						btn.Enabled = true;
					} else {
						btn.Text = null;
						btn.Enabled = false;
					}
				}
				apos++;

				// The RowAction tag is created once per button and updated in place on later
				// calls.
				if (btn.Tag == null) {
					btn.SetOnClickListener(_onRowMenuClickListener);
					btn.Tag = new RowAction() { action = beanMenuAction, bean = bean, showMore = showMore };
				}
				else {
					((RowAction)btn.Tag).action = beanMenuAction;
					((RowAction)btn.Tag).bean = bean;
					((RowAction)btn.Tag).showMore = showMore;
				}
			}
		}

		/// <summary>
		/// Headers and remarks get no actions, and an empty list is returned as null, so callers
		/// test only for null.
		/// </summary>
		private IList<IFoodAppMenueAction> getDataBeanMenuActions(T bean) {
			if (bean.RemarkOrHeader)
				return null;
			
			IBrarivanDataBeanContext dataBeanContext = this._dataBeanContext;
			if (dataBeanContext == null)
				return null;
			
			IList<IFoodAppMenueAction> beanMenuActions = dataBeanContext.getDataBeanMenuActions(bean, DataBeanMenuActionEvent.DBMAE_00_LIST_ROW);
			if (beanMenuActions == null || beanMenuActions.Count <= 0) 
				return null;

			return beanMenuActions;
		}

		/// <summary>
		/// Shared click handler for row buttons: it closes any swiped-open rows first, ignores
		/// hidden or untagged views, then hands the RowAction to a worker thread.
		/// </summary>
		private class OnRowMenuClickListener : Java.Lang.Object, View.IOnClickListener {
		    private readonly NativeAndroidListViewAdapter4BrarivanArticle<T> _outer;

		    public OnRowMenuClickListener(NativeAndroidListViewAdapter4BrarivanArticle<T> outer) {
		        _outer = outer;
		    }

		    public void OnClick(View v) {
			    try {
				    _OnClick0(v);
			    }
			    catch (Exception ex) {
				    DefaultXamarinActivity.getFoodApp().handleException(ex);
			    }
		    }

		    private void _OnClick0(View v) {
		        if (_outer.disposedYet)
		            return;

		        _outer.listView.CloseOpenedItems();

                if (v == null)
                    return;
                if (v.Tag == null)
                    return;
                if (v.Visibility != ViewStates.Visible)
                    return;

                RowAction rowaction = (RowAction) v.Tag;

                DefaultXamarinActivity.getFoodApp().executeThread(new DelayedRowActionAsync(_outer, rowaction));
		    }
		}

		/// <summary>
		/// Waits 333 ms off the GUI thread, then runs the action on the GUI thread.
		/// </summary>
		private class DelayedRowActionAsync : com.biz.brarivan.j2pcl.lang.Runnable {
		    private readonly NativeAndroidListViewAdapter4BrarivanArticle<T> _outer;
		    private readonly RowAction rowaction;

		    public DelayedRowActionAsync(NativeAndroidListViewAdapter4BrarivanArticle<T> _outer, RowAction rowaction) {
		        this._outer = _outer;
		        this.rowaction = rowaction;
		    }

		    public void run() {
		        try {
		            com.biz.brarivan.j2pcl.lang.Thread.sleep(333L);
		            DefaultXamarinActivity.getFoodApp().invokeLater(new DelayedRowActionGUI(_outer, rowaction));
		        }
		        catch (Exception ex) {
		            DefaultXamarinActivity.getFoodApp().handleException(ex);
		        }
		    }
		}

		/// <summary>
		/// Dispatches by the action's descriptor; the more button instead passes the item to the
		/// element together with a handler that can run the action chosen there.
		/// </summary>
		private class DelayedRowActionGUI : com.biz.brarivan.j2pcl.lang.Runnable {
		    private readonly NativeAndroidListViewAdapter4BrarivanArticle<T> _outer;
		    private readonly RowAction rowaction;

		    public DelayedRowActionGUI(NativeAndroidListViewAdapter4BrarivanArticle<T> _outer, RowAction rowaction) {
		        this._outer = _outer;
		        this.rowaction = rowaction;
		    }

		    public void run() {
		        try {
		            if (!rowaction.showMore) {
		                MenuActionDescriptor descriptor = rowaction.action.Descriptor;
		                // Mate and default actions go to the element's BSPME path and MNC actions
		                // to its MNC path, edit-info opens the dialog here, and the configuration
		                // actions go to the data bean context.
		                switch(descriptor) {
		                    case MenuActionDescriptor.XMENUACTION_10_MATE:
		                        _outer.element.NotifySetBSPMEItemAction(rowaction.bean, _outer._dataBeanContext, rowaction.action);
		                        break;
		                    case MenuActionDescriptor.XMENUACTION_11_EDITBSPTINFO:
		                        _outer.edit1BSPTInfo(rowaction);
		                        break;
		                    case MenuActionDescriptor.XMENUACTION_19_MNC_MODIFICATION:
		                    case MenuActionDescriptor.XMENUACTION_20_MNC_VERSION:
		                    case MenuActionDescriptor.XMENUACTION_21_MNC_MASTERDATA:
		                        _outer.element.NotifySetBSP4MNCItemAction(rowaction.bean, _outer._dataBeanContext, rowaction.action);
		                        break;
		                    case MenuActionDescriptor.XMENUACTION_22_VIEW_CFG_SETTINGS:
		                    case MenuActionDescriptor.XMENUACTION_23_EDIT_CFG_SETTINGS:
		                        _outer._dataBeanContext.OnDataBeanMenuAction(rowaction.bean, null, rowaction.action);
		                        break;
		                    case MenuActionDescriptor.XMENUACTION_31_DEFAULT:
		                        _outer.element.NotifySetBSPMEItemAction(rowaction.bean, _outer._dataBeanContext, rowaction.action);
		                        break;
		                    default:
		                        // Only the fallback branch suppresses the next data-loading
		                        // progress indicator before the action runs.
		                        DefaultXamarinActivity.currentInstance().skipNextDataLoadingProgress();
		                        _outer._dataBeanContext.OnDataBeanMenuAction(rowaction.bean, null, rowaction.action);
		                        break;
		                }
		            } else {
		                _outer.element.NotifyItemTapped(rowaction.bean, new DataBeanMenuActionHandler(_outer));
		            }
		        }
		        catch (Exception ex) {
		            DefaultXamarinActivity.getFoodApp().handleException(ex);
		        }
		    }
		}

		/// <summary>
		/// Forwards every call to the data bean context, except that the edit-info action opens
		/// this adapter's dialog for the master bean, which is cast to T.
		/// </summary>
		private class DataBeanMenuActionHandler : IDataBeanMenuActionHandler {
		    private readonly NativeAndroidListViewAdapter4BrarivanArticle<T> _outer;

		    public DataBeanMenuActionHandler(NativeAndroidListViewAdapter4BrarivanArticle<T> _outer) {
		        this._outer = _outer;
		    }

		    public bool getDataBeanChangedPositions(BrarivanDataBeanIf bean, out int oldpos, out int newpos) {
		        return _outer._dataBeanContext.getDataBeanChangedPositions(bean, out oldpos, out newpos);
		    }

		    public J2CList<IFoodAppMenueAction> getDataBeanMenuActions(BrarivanDataBeanIf _source, DataBeanMenuActionEvent eventsource) {
		        return _outer._dataBeanContext.getDataBeanMenuActions(_source, eventsource);
		    }

		    public bool getDataBeanModifications(BrarivanDataBeanIf bean, out J2CList<IFoodAppMenueAction> actions, out J2CList<BrarivanDataBeanIf> versions) {
		        return _outer._dataBeanContext.getDataBeanModifications(bean, out actions, out versions);
		    }

		    public void OnDataBeanMenuAction(BrarivanDataBeanIf masterBean, BrarivanDataBeanIf childBean, IFoodAppMenueAction _action) {
		        MenuActionDescriptor descriptor = _action.Descriptor;
		        if (descriptor == MenuActionDescriptor.XMENUACTION_11_EDITBSPTINFO) {
		            _outer.edit1BSPTInfo(new RowAction() {showMore = false, bean = (T) masterBean, action = _action});
		        } else {
		            _outer._dataBeanContext.OnDataBeanMenuAction(masterBean, childBean, _action);
		        }
		    }
		}

	    /// <summary>
	    /// Single-slot array used both as the lock and as a flag that a load is queued or running;
	    /// it keeps loads from overlapping.
	    /// </summary>
	    private readonly bool[] IncrementalLoadRunning = new bool[1];
		private void loadMoreData() {
			if (disposedYet)
				return;

			if ( ((ISupportIncrementalLoading)realTableItems).HasMoreItems) {
                IncrementalLoadLater();
			}
		}
		
		/// <summary>
		/// The flag is set under the lock before the worker starts, so repeated GetView calls near
		/// the end start only one load.
		/// </summary>
		private void IncrementalLoadLater() {
            lock (IncrementalLoadRunning) {
				if (IncrementalLoadRunning[0])
					return;
                this.IncrementalLoadRunning[0] = true;
            }
		    
		    DefaultXamarinActivity.getFoodApp().executeThread(
				new IncrementalLoadRunnableAsync(this, realTableItems)
			);
		}
		
        private class IncrementalLoadRunnableAsync : com.biz.brarivan.j2pcl.lang.Runnable {
		    private readonly NativeAndroidListViewAdapter4BrarivanArticle<T> _outer;
            private readonly object _itemsource;

            public IncrementalLoadRunnableAsync(NativeAndroidListViewAdapter4BrarivanArticle<T> outer, object itemsource) {
                this._outer = outer;
                this._itemsource = itemsource;
            }

            /// <summary>
            /// The flag is checked before and after a 100 ms pause, so Dispose clearing it cancels
            /// a load that has not started yet. The finally block clears the flag whatever happens,
            /// which allows the next load.
            /// </summary>
            public void run() {
				try {
                    // to build up a runnable queue 
					lock (_outer.IncrementalLoadRunning) {
						if (!_outer.IncrementalLoadRunning[0])
						    return;
					}
                    com.biz.brarivan.j2pcl.lang.Thread.sleep(100L);
					lock (_outer.IncrementalLoadRunning) {
						if (!_outer.IncrementalLoadRunning[0])
						    return;
					}
					((ISupportIncrementalLoading)_itemsource).LoadMoreItemsAsync(0);
				}
				catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
				finally {
					lock (_outer.IncrementalLoadRunning) {
                        _outer.IncrementalLoadRunning[0] = false;
					}
				}
		    }
		}

		/// <summary>
		/// Example: with 50 rows, positions 40 to 49 count as the end; with fewer than 11 rows,
		/// every position does.
		/// </summary>
		private bool reachedEndOfList(int position) {
			return position >= tableItems.Count-10;
		}


		/// <summary>
		/// Header rows are not selectable unless they carry the zoom flag.
		/// </summary>
		public override bool IsEnabled(int position) {
			int type = GetItemViewType(position);
			if ((type & ListViewCell4HeaderTemplate) != 0) {
				if ((type & ListViewCellZoom) != 0) {
					return true;
				}
				
				return false;
			}
			return base.IsEnabled(position);
		}

		/// <summary>
		/// Builds the row's mask from the item and the adapter state; invalid positions, null items
		/// and a disposed adapter give 0.
		/// </summary>
		public override int GetItemViewType(int position) {
			if (disposedYet)
				return 0;

            if (position < 0 || position >= tableItems.Count)
				return 0;

			BrarivanArticle bean = this[position];
			if (bean == null)
				return 0;

		    // &= can only turn the flag off, so once the first-impression window passes, it stays
		    // off.
		    if (checkAnimationOnFirstImpression) {
		        checkAnimationOnFirstImpression &= DateTimeHelperClass.CurrentUnixTimeMillis() < firstImpressionStmp;
		    }
			
			int opencell = this.isCellSwipedOpen(position) ? ListViewCellOpen : 0;
			int selcell = bean.Equals(this.element.Selected) ? ListViewCellSelected : 0;
			int accessorycell = this.element.TableViewCellAccessoryEnabled ? ListViewCellAccessory : 0;
			int checkanimateinitcell = checkAnimationOnFirstImpression ? ListViewCellSlideLeftIn : 0;
			
			int isunavailcell = bean.IsUnavailable ? ListViewCellUnavailable : 0;
			int isdelcell = bean.IsDeleted ? ListViewCellDeleted : 0;
			int isbsptinfo1cell = bean.IsBSPTInfoEditable1 ? ListViewCellBSPTinfoEdit1 : 0;
			int isinfocell = bean.IsInfo ? ListViewCellInfo : 0;
			int ishelpcell = bean.IsHelp ? ListViewCellHelp : 0;
			int iszoomcell = bean.IsZoom ? ListViewCellZoom : 0;
			
			// In each mode the small-info flag reads the item property opposite to the one that
			// picks the highlighted template.
			int isaddbasketcell = (!iseditposme) ? (bean.IsPosME ? ListViewCellSmallPosInfo : 0) : (bean.IsAdded2BasketME ? ListViewCellSmallPosInfo : 0);
			int isexcelcell = bean.IsExcel ? ListViewCellExcel : 0;
			int iseditmecell = iseditposme ? ListViewCellEditPosME : 0;
			

			// Templates are chosen in order: header; highlighted when the item matches the current
			// mode; no-image when it has no picture id and is not excel; otherwise the image
			// template. Headers carry only the open, selected and header-kind flags.
			if (bean.RemarkOrHeader) {
				return ListViewCell4HeaderTemplate | opencell | selcell | isbsptinfo1cell | isinfocell | ishelpcell | iszoomcell;
			}
			
			if ((!iseditposme && bean.IsAdded2BasketME) || (iseditposme && bean.IsPosME)) {
				return ListViewCell4BrarivanArticleBSPMETemplate | opencell | selcell | accessorycell | checkanimateinitcell | isunavailcell | isdelcell | isaddbasketcell | isexcelcell | iseditmecell;
			}
			
			if (isexcelcell == 0 && string.IsNullOrEmpty(bean.PicIdStr)) {
				return ListViewCell4BrarivanArticleNoImageTemplate | opencell | selcell | accessorycell | checkanimateinitcell | isunavailcell | isdelcell | isaddbasketcell | isexcelcell | iseditmecell;
			}
			return ListViewCell4BrarivanArticleTemplate | opencell | selcell | accessorycell | checkanimateinitcell | isunavailcell | isdelcell | isaddbasketcell | isexcelcell | iseditmecell;
		}
		
		private bool isCellSwipedOpen(int position){
			return false;
		}
		
		/// <summary>
		/// Scrolls after a 333 ms pause taken on a worker thread. The item is looked up in the
		/// snapshot at that time, and nothing happens if it is absent.
		/// </summary>
		public void ScrollIntoView(T bean) {
			if (disposedYet)
				return;

			if (bean == null)
				return;
			
			BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), ScrollIntoViewAsync, new ScrollIntoViewParam() {bean = bean});
		}


        private class ScrollIntoViewParam : Java.Lang.Object, IGUIRunnableParameters, IAsyncRunnableParameters {
            public T bean { get; set; }
        }

		private void ScrollIntoViewAsync(IAsyncRunnableParameters p) {
			com.biz.brarivan.j2pcl.lang.Thread.sleep(333L);

            BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), ScrollIntoViewGUI, (ScrollIntoViewParam)p);
		}

		private void ScrollIntoViewGUI(IGUIRunnableParameters p) {
			if (disposedYet)
				return;

            int position = tableItems.IndexOf(((ScrollIntoViewParam)p).bean);

			if (position < 0)
				return;
			if (position >= tableItems.Count)
				return;

			listView.SmoothScrollToPosition(position);
		}

		/// <summary>
		/// Handles the edit dialog's buttons both through the dialog interface and through plain
		/// view clicks; the view path reads the button's int tag and uses the stored Dialog.
		/// </summary>
		private sealed class BSPTInfoRowClickListener : Java.Lang.Object, IDialogInterfaceOnClickListener, View.IOnClickListener {
		    private readonly NativeAndroidListViewAdapter4BrarivanArticle<T> _outer;
		    private readonly RowAction rowaction;
		    private readonly EditText input;

		    public BSPTInfoRowClickListener(NativeAndroidListViewAdapter4BrarivanArticle<T> _outer, RowAction rowaction, EditText input) {
		        this._outer = _outer;
		        this.rowaction = rowaction;
		        this.input = input;
		    }
#pragma warning disable 1591
		    public AlertDialog Dialog { get; set; }


		    public void OnClick(View v) {
				try {
					OnClick0(Dialog, (int)v.Tag);
				}
				catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
		    }

		    public void OnClick(IDialogInterface dialog, int which) {
				try {
					OnClick0(dialog, which);
				}
				catch (Exception ex) {
					DefaultXamarinActivity.getFoodApp().handleException(ex);
				}
		    }
#pragma warning restore 1591
		    private void OnClick0(IDialogInterface dialog, int which) {
		        if (_outer.disposedYet)
		            return;

                // Android's DialogInterface uses -1, -2 and -3 for positive, negative and neutral.
                // Positive stores the text on the item and sends the action, neutral empties the
                // field and keeps the dialog open, and negative only dismisses.
                if (-1 == which) {
                    ((BSP)(object) rowaction.bean).BSPTInfoValue = input.Text;
                    _outer._dataBeanContext.OnDataBeanMenuAction(rowaction.bean, (BSP)(object) rowaction.bean, rowaction.action);
                } else if (-3 == which) {
                    input.Text = "";
                    return;
                }
                dialog.Dismiss();
            }
		}

	    /// <summary>
	    /// Opens a dialog to edit the item's info text. The item must be a BSP, since it is cast
	    /// through object, and the field starts with the current value when one is set.
	    /// </summary>
	    private void edit1BSPTInfo(RowAction rowaction) {
            AlertDialog.Builder alert = new AlertDialog.Builder(this.context);
            alert.SetTitle(rowaction.action.Label);
            
            View layout = LayoutInflater.From(this.context).Inflate(Resource.Layout.bsptinfo_alert, null, false);
            
            var input = layout.FindViewById<EditText>(Resource.Id.bsptinfo);
            input.Hint = foodApp.Resources.getString("action_edit1_bsptinfo_hint");
            if (((BSP)(object) rowaction.bean).BSPTInfoValue != null) {
                input.Text = ((BSP)(object) rowaction.bean).BSPTInfoValue;
            }
            
            alert.SetView(layout);
            
            var onRowClickListener = new BSPTInfoRowClickListener(this, rowaction, input);
				
            alert.SetPositiveButton(Android.Resource.String.Ok, onRowClickListener);
            alert.SetNegativeButton(Android.Resource.String.Cancel, onRowClickListener);

            alert.SetNeutralButton(Resource.String.action_restore_bsptinfo, onRowClickListener);
            
            AlertDialog dialog = alert.Create();
            onRowClickListener.Dialog = dialog;
            dialog.Show();
	        
			// The buttons exist only once the dialog is shown. Replacing their click listeners
			// stops the dialog from dismissing itself on a tap, which lets the neutral button
			// clear the field without closing; the tags carry the dialog button codes to OnClick0.
			dialog.GetButton((int)DialogButtonType.Positive).SetOnClickListener(onRowClickListener);
	        dialog.GetButton((int)DialogButtonType.Positive).Tag = -1;
	        
			dialog.GetButton((int)DialogButtonType.Negative).SetOnClickListener(onRowClickListener);
	        dialog.GetButton((int)DialogButtonType.Negative).Tag = -2;
	        
			dialog.GetButton((int)DialogButtonType.Neutral).SetOnClickListener(onRowClickListener);
	        dialog.GetButton((int)DialogButtonType.Neutral).Tag = -3;
	    }

#pragma warning disable 1591
		/// <summary>
		/// Base disposal runs first. The teardown below runs once: it detaches events, cancels a
		/// pending refresh and a queued load, and sets disposedYet so that later callbacks return
		/// early.
		/// </summary>
		protected override void Dispose(bool disposing) {
#pragma warning restore 1591
			base.Dispose(disposing);

			if (!disposedYet) {
				stopObserveCollectionEvents(realTableItems);
				
                lock (notifyDataSetChangedAfterCollectionChange) {
                    notifyDataSetChangedAfterCollectionChange[0] = 0;
                }

			    lock (IncrementalLoadRunning) {
                    IncrementalLoadRunning[0] = false;
			    }

			    animateItems.Clear();

				disposedYet = true;
			}
		}
		
		/// <summary>
		/// Left-edge drawable for a selected row, with deleted, then unavailable, then excel taking
		/// priority; headers and all other rows get the grey line.
		/// </summary>
		private int getCellLeftDecorationSelected(BrarivanArticle item) {
			if (item == null)
				return Resource.Drawable.line_grey;
			if (item.RemarkOrHeader)
				return Resource.Drawable.line_grey;
			if (item.IsDeleted)
				return Resource.Drawable.line_selected_desaturated;
			if (item.IsUnavailable)
				return Resource.Drawable.line_selected_yellow;
			if (item.IsExcel)
				return Resource.Drawable.line_selected_blue;
			return Resource.Drawable.line_grey;
		}
		
		/// <summary>
		/// Same priority as the selected variant, using plain drawables, with white for headers and
		/// ordinary rows.
		/// </summary>
		private int getCellLeftDecoration(BrarivanArticle item) {
			if (item == null)
				return Android.Resource.Color.White;
			if (item.RemarkOrHeader)
				return Android.Resource.Color.White;
			if (item.IsDeleted)
				return Resource.Drawable.line_desaturated;
			if (item.IsUnavailable)
				return Resource.Drawable.line_yellow;
			if (item.IsExcel)
				return Resource.Drawable.line_blue;
			return Android.Resource.Color.White;
		}
	}
}
