/*
 * Keeps an observable list of detail tiles for one selected article, in one of two kinds fixed by
 * the constructor: product details (ingredients or general info) or the compact WST7 view. Setting
 * Selected splits the article into its PRD, WST and ABO parts, compares each with the previous
 * value, and rebuilds or tops up the tile list for the configured section. Each tile gets a column
 * and row span worked out from text length, list size or banner counts against MAXCOLSPAN and
 * maxLetters, which calculateMaxColSpan derives from the container width. Call it and then
 * reloadModels when the width changes. Bulk changes run with notifications suspended, so listeners
 * see one Reset instead of many single events.
 */
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.cloud.receiver;
using com.biz.brarivan.android;
using com.biz.brarivan.j2pcl.util;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.lists;
using android.text;
using android.content;
using System.ComponentModel;

namespace calletia.shared
{
	/// <summary>
	/// Tile list that also receives ESP and ABO change callbacks; the lazily built EKS and ABO
	/// toggle and acknowledge tiles are kept outside the list and kept in step with the current
	/// article.
	/// </summary>
	public class ObservedBrarivanArticleDetailsCollection:ObservableCollection<BrarivanArticleDetail>, ESPObserver, ABOObserver, IBrarivanDataBeanBindable
	{
		/// <summary>
		/// Switch for batching events; switching it back on while changes are pending clears the
		/// flag and raises a single Reset, so listeners rebuild once instead of replaying every
		/// Add, Clear or replace.
		/// </summary>
		private bool CollectionNotificationEnabled
		{
			get { return collectionNotificationEnabled; }
			set
			{
				collectionNotificationEnabled = value;
				if (collectionNotificationEnabled && collectionChangesPending)
				{
					collectionChangesPending = false;
					this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
				}
			}
		}
		/// <summary>
		/// While suppressed, the event is dropped and only remembered as pending; the later Reset
		/// stands in for all of them, and no individual Add or Remove event is replayed.
		/// </summary>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (!collectionNotificationEnabled)
			{
				collectionChangesPending = true;
				return;
			}
			base.OnCollectionChanged(e);
		}
		/// <summary>
		/// Property events such as Count or the indexer are also dropped while suppressed, and they
		/// are not raised again on resume; only the Reset collection event follows.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (!collectionNotificationEnabled)
			{
				collectionChangesPending = true;
				return;
			}
			base.OnPropertyChanged(e);
		}
		private readonly IBrarivanDataBeanContext _dataBeanContext;

		public IBrarivanDataBeanContext DataBeanContext { get { return this._dataBeanContext; } }

		/// <summary>
		/// True by default, so single edits made outside reloadModels or Selected, for example in
		/// onNotifyESPChanged, raise their events at once.
		/// </summary>
		private bool collectionNotificationEnabled = true;

		/// <summary>
		/// Set by any suppressed event and read only when notifications come back on.
		/// </summary>
		private bool collectionChangesPending = false;

		private readonly FoodApp _foodApp;

		/// <summary>
		/// Chosen by the constructor and never changed; it decides whether prdxtype or wst7type
		/// steers the tile building.
		/// </summary>
		private readonly ArticleDetailsEnum detailsType;

		/// <summary>
		/// The article last set through Selected; currentPRDX, currentWST7 and currentABO0 hold its
		/// parts as they were at that time, or null when it is null.
		/// </summary>
		private BrarivanArticle currentArticle;

		private PRD currentPRDX;

		private WST currentWST7;

		private ABO currentABO0;

		private PRDXDetails prdxtype;

		private WST7Details wst7type;

		/// <summary>
		/// Number of grid columns; starts at 2 and is replaced by calculateMaxColSpan, and every
		/// full-width tile uses it as its ColSpan.
		/// </summary>
		public int MAXCOLSPAN
		{ get; private set; }

		/// <summary>
		/// Estimated letters per line in one tile column; the 100 stays in use until
		/// calculateMaxColSpan runs.
		/// </summary>
		private int maxLetters = 100;

		/// <summary>
		/// Product-detail kind; only this constructor can turn on brandshop browsing.
		/// </summary>
		public ObservedBrarivanArticleDetailsCollection(IBrarivanDataBeanContext _dataBeanContext, PRDXDetails type, FoodApp _foodApp, bool isFoodInspectionOn, bool isBrandshopBrowsingOn)
		{
			this._dataBeanContext = _dataBeanContext;
			this._foodApp = _foodApp;
			this.detailsType = ArticleDetailsEnum.PRDX;
			this.prdxtype = type;
			this.MAXCOLSPAN = 2;
			this.isFoodInspectionOn = isFoodInspectionOn;
			this.isBrandshopBrowsingOn = isBrandshopBrowsingOn;
		}

		/// <summary>
		/// Compact WST7 kind; brandshop browsing is always off here because only the product tiles
		/// use it.
		/// </summary>
		public ObservedBrarivanArticleDetailsCollection(IBrarivanDataBeanContext _dataBeanContext, WST7Details type, FoodApp _foodApp, bool isFoodInspectionOn)
		{
			this._dataBeanContext = _dataBeanContext;
			this._foodApp = _foodApp;
			this.detailsType = ArticleDetailsEnum.WST7;
			this.wst7type = type;
			this.MAXCOLSPAN = 2;
			this.isFoodInspectionOn = isFoodInspectionOn;
			this.isBrandshopBrowsingOn = false;
		}

		/// <summary>
		/// Rebuilds the list for the current article, typically after calculateMaxColSpan returns
		/// true. The old notification state is saved and restored in finally, so nested calls
		/// (Selected does the same) only flush a single Reset when the outermost call ends, even if
		/// an exception is thrown.
		/// </summary>
		public void reloadModels()
		{
			bool oldCollectionChangeStatus = CollectionNotificationEnabled;
			try
			{
				CollectionNotificationEnabled = false;
				this.reloadModels0();
			}
			finally
			{
				CollectionNotificationEnabled = oldCollectionChangeStatus;
			}
		}

		/// <summary>
		/// Forgets the article and its parts before selecting it again, so each part counts as
		/// changed and the section is rebuilt with the current spans. If the old article was null,
		/// no flag changes and only the empty-list section headers are added.
		/// </summary>
		private void reloadModels0()
		{
			BrarivanArticle old = this.currentArticle;
			this.currentArticle = null;
			this.currentPRDX = null;
			this.currentWST7 = null;
			this.currentABO0 = null;
			this.Clear();
			// Goes through the public Selected, which suppresses notifications again; that is
			// harmless inside reloadModels because the restored state is still false.
			this.Selected = old;
		}

		/// <summary>
		/// Works out how many minimum-width tiles fit across the container and how many letters fit
		/// in one tile column. Example: width 1000 and minimum tile width 300 give 3.33, so 3
		/// columns; a width below the minimum still gives 1 column. Returns true only when the
		/// column count or maxLetters changed, which tells the caller to reload.
		/// </summary>
		public bool calculateMaxColSpan(double containerwidth, out double singleTileWidth)
		{
			double maxcols = (double)containerwidth / (double)SharedResources.BrarivanArticleTileMinWidth;
			int oldMAXCOLSPAN = this.MAXCOLSPAN;
			int oldmaxLetters = this.maxLetters;
			if (maxcols < 1)
			{
				this.MAXCOLSPAN = 1;
			}
			else
			{
				this.MAXCOLSPAN = (int)maxcols;
			}
			// the padding and margin of the grid items are included in the unit width
			singleTileWidth = (containerwidth - SharedResources.BrarivanArticleTileSpaceHorizontal * (this.MAXCOLSPAN - 1)) / (this.MAXCOLSPAN);

			// get scale between density-independent-pixels and single-pixels
			double[] onescale = ((Context)this._foodApp).Resources.GetBoundingRect(double.MaxValue, double.MaxValue,
				string.Join("\r\n", "Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet. Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet."));

			// The same sample text is measured twice, once with no bounds and once bound to one
			// tile width. The ratio of the second values is the scale used below. string.Join with
			// a single value returns that value unchanged.
			double[] scaledcolwidth = ((Context)this._foodApp).Resources.GetBoundingRect(singleTileWidth, double.MaxValue,
				string.Join("\r\n", "Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet. Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet."));

			double scalewidth = 1;
			// If the unbounded measurement gives 0 or less, the scale stays 1 and maxLetters
			// becomes the full sample length.
			if (onescale[1] > 0)
			{
				scalewidth = scaledcolwidth[1] / onescale[1];
			}

			// Sample length divided by the scale, truncated. Example: second values of 20
			// unbounded and 200 bounded give a scale of 10, so maxLetters is a tenth of the sample
			// length.
			this.maxLetters = (int)(string.Join("\r\n", "Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet. Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua. At vero eos et accusam et justo duo dolores et ea rebum. Stet clita kasd gubergren, no sea takimata sanctus est Lorem ipsum dolor sit amet.").Length / scalewidth);
			if (oldMAXCOLSPAN != this.MAXCOLSPAN
				|| oldmaxLetters != this.maxLetters)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Built on first access with the article state of that moment; later article or ESP
		/// changes reach it through resetEKSTiles, not by building it again. It takes the app from
		/// DefaultXamarinActivity, not from _foodApp.
		/// </summary>
		private BrarivanArticleDetail4EKS _eksToggleTile;
		public BrarivanArticleDetail4EKS EKSToggleTile
		{
			get
			{
				if (_eksToggleTile == null)
				{
					_eksToggleTile = new BrarivanArticleDetail4EKS(this.DataBeanContext)
					{
						wst7type = WST7Details.EKSTOGGLE_TOGGLE_TILE,
						_foodApp = DefaultXamarinActivity.getFoodApp(),
						CurrentArticle = currentArticle,
						WST0 = currentWST7
					};
				}
				return _eksToggleTile;
			}
		}

		private BrarivanArticleDetail4EKS _eksAcknowledgeTile;
		public BrarivanArticleDetail4EKS EKSAcknowledgeTile
		{
			get
			{
				if (_eksAcknowledgeTile == null)
				{
					_eksAcknowledgeTile = new BrarivanArticleDetail4EKS(this.DataBeanContext)
					{
						wst7type = WST7Details.EKSTOGGLE_ACKN_TILE,
						_foodApp = DefaultXamarinActivity.getFoodApp(),
						CurrentArticle = currentArticle,
						WST0 = currentWST7
					};
				}
				return _eksAcknowledgeTile;
			}
		}

		/// <summary>
		/// Same lazy pattern for the ABO tiles; after creation they are kept in step by
		/// resetABOTiles from Selected0 and onNotifyABOChanged.
		/// </summary>
		private BrarivanArticleDetail4ABO _aboToggleTile;
		public BrarivanArticleDetail4ABO ABOToggleTile
		{
			get
			{
				if (_aboToggleTile == null)
				{
					_aboToggleTile = new BrarivanArticleDetail4ABO(this.DataBeanContext)
					{
						prdxtype = PRDXDetails.ABOTOGGLE_TOGGLE_TILE,
						_foodApp = DefaultXamarinActivity.getFoodApp(),
						CurrentArticle = currentArticle,
						ABO0 = currentABO0,
						PRD0 = currentPRDX
					};
				}
				return _aboToggleTile;
			}
		}

		private BrarivanArticleDetail4ABO _aboAcknowledgeTile;
		public BrarivanArticleDetail4ABO ABOAcknowledgeTile
		{
			get
			{
				if (_aboAcknowledgeTile == null)
				{
					_aboAcknowledgeTile = new BrarivanArticleDetail4ABO(this.DataBeanContext)
					{
						prdxtype = PRDXDetails.ABOTOGGLE_ACKN_TILE,
						_foodApp = DefaultXamarinActivity.getFoodApp(),
						CurrentArticle = currentArticle,
						ABO0 = currentABO0,
						PRD0 = currentPRDX
					};
				}
				return _aboAcknowledgeTile;
			}
		}

		/// <summary>
		/// Reacts to an ESP change only in the WST7 kind; the product kind ignores it. This method
		/// does not suspend notifications itself, so each replace or add raises its own event.
		/// </summary>
		public void onNotifyESPChanged()
		{
			switch (this.detailsType)
			{
				case ArticleDetailsEnum.WST7:
					{
						if (this.wst7type == WST7Details.WST7COMPACT_HUBSECTION)
						{
							// For the compact hub, the EKS tiles drop their EKS0 so they pick up
							// the changed data.
							resetEKSTiles(true);
						}
						// Searches from the end for the existing EKS table and replaces it in
						// place with a freshly sized one built from currentWST7, keeping its
						// position in the grid.
						for (int i = this.Count - 1; i >= 0; i--)
						{
							if (this.Items[i].wst7type == WST7Details.WST7_DETAIL_EKSTABLE)
							{
								this.createBrarivanArticleTableTile<EKS>(WST7Details.WST7_DETAIL_EKSTABLE, hasheader: true, bean: currentWST7, aheader: "", colspan: this.MAXCOLSPAN, pos: i);
								return;
							}
						}
						for (int i = this.Count - 1; i >= 0; i--)
						{
							if (this.Items[i].wst7type == WST7Details.REPORT_COPYRIGHT)
							{
								this.createBrarivanArticleTableTile<EKS>(WST7Details.WST7_DETAIL_EKSTABLE, hasheader: true, bean: currentWST7, aheader: "", colspan: this.MAXCOLSPAN, pos: i);
								// If currentWST7 was null or its list converted to null, nothing
								// replaced the slot; the footer is still there and no second one
								// is added.
								if (this.Items[i].wst7type == WST7Details.REPORT_COPYRIGHT)
								{
									return;
								}
								this.Add(new BrarivanArticleDetail(this.DataBeanContext)
								{
									wst7type = WST7Details.REPORT_COPYRIGHT,
									PRD0 = null,
									ColSpan = this.MAXCOLSPAN,
									RowSpan = 1,
									value = null
								});
								return;
							}
						}
						// Neither tile exists, so both are appended; the footer is added even when
						// the table builder returned without adding.
						this.createBrarivanArticleTableTile<EKS>(WST7Details.WST7_DETAIL_EKSTABLE, hasheader: true, bean: currentWST7, aheader: "", colspan: this.MAXCOLSPAN, pos: -1);
						Add(new BrarivanArticleDetail(this.DataBeanContext)
						{
							wst7type = WST7Details.REPORT_COPYRIGHT,
							PRD0 = null,
							ColSpan = this.MAXCOLSPAN,
							RowSpan = 1,
							value = null
						});
						return;
					}
			}
			return;
		}

		/// <summary>
		/// With eksonly true, only EKS0 is cleared on tiles already created. With false, the tiles
		/// also receive the current article and WST, which is needed after the selected article
		/// itself changed.
		/// </summary>
		private void resetEKSTiles(bool eksonly)
		{
			if (eksonly)
			{
				if (this._eksAcknowledgeTile != null)
				{
					this._eksAcknowledgeTile.EKS0 = null;
				}
				if (this._eksToggleTile != null)
				{
					this._eksToggleTile.EKS0 = null;
				}
			}
			else
			{
				if (this._eksAcknowledgeTile != null)
				{
					this._eksAcknowledgeTile.CurrentArticle = currentArticle;
					this._eksAcknowledgeTile.EKS0 = null;
					this._eksAcknowledgeTile.WST0 = currentWST7;
				}
				if (this._eksToggleTile != null)
				{
					this._eksToggleTile.CurrentArticle = currentArticle;
					this._eksToggleTile.EKS0 = null;
					this._eksToggleTile.WST0 = currentWST7;
				}
			}
		}

		/// <summary>
		/// Active only for the product kind's ingredients section; reads ABO0 again from the
		/// current article and pushes it into the ABO tiles without touching the list.
		/// </summary>
		public void onNotifyABOChanged()
		{
			switch (this.detailsType)
			{
				case ArticleDetailsEnum.PRDX:
					{
						if (this.prdxtype != PRDXDetails.INGREDIENTS_HUBSECTION)
						{
							return;
						}
						currentABO0 = (this.currentArticle != null) ? this.currentArticle.ABO0 : null;
						resetABOTiles(true);
						return;
					}
			}

			return;
		}

		/// <summary>
		/// Mirrors resetEKSTiles: with aboonly true only ABO0 is updated; with false the article
		/// and PRD are refreshed too. Tiles not yet created are skipped and will read the current
		/// state when first accessed.
		/// </summary>
		private void resetABOTiles(bool aboonly)
		{
			if (aboonly)
			{
				if (this._aboAcknowledgeTile != null)
				{
					this._aboAcknowledgeTile.ABO0 = currentABO0;
				}
				if (this._aboToggleTile != null)
				{
					this._aboToggleTile.ABO0 = currentABO0;
				}
			}
			else
			{
				if (this._aboAcknowledgeTile != null)
				{
					this._aboAcknowledgeTile.CurrentArticle = currentArticle;
					this._aboAcknowledgeTile.ABO0 = currentABO0;
					this._aboAcknowledgeTile.PRD0 = currentPRDX;
				}
				if (this._aboToggleTile != null)
				{
					this._aboToggleTile.CurrentArticle = currentArticle;
					this._aboToggleTile.ABO0 = currentABO0;
					this._aboToggleTile.PRD0 = currentPRDX;
				}
			}
		}

		/// <summary>
		/// Write-only entry point for choosing the article; the saved and restored notification
		/// state makes the whole rebuild show up as at most one Reset.
		/// </summary>
		public BrarivanArticle Selected
		{
			set
			{
				bool oldCollectionChangeStatus = CollectionNotificationEnabled;
				try
				{
					CollectionNotificationEnabled = false;
					this.Selected0 = value;
				}
				finally
				{
					CollectionNotificationEnabled = oldCollectionChangeStatus;
				}
			}
		}

		/// <summary>
		/// Records the new article and its three parts, then works out separately whether the
		/// article, PRD, WST and ABO changed. Each is changed when one side is null and the other
		/// is not, or both are set and Equals is false. Only the part that matters for the
		/// configured section drives the rebuild, so reselecting an equal article keeps the
		/// existing tiles.
		/// </summary>
		private BrarivanArticle Selected0
		{
			set
			{
				try
				{
					var oldArticle = this.currentArticle;
					var oldPRDX = this.currentPRDX;
					var oldWST7 = this.currentWST7;
					var oldABO0 = this.currentABO0;

					this.currentArticle = value;
					// Example: going from an article to null gives true; null to null gives false;
					// two non-null articles compare with Equals, not by reference.
					bool articlechanged = (oldArticle == null && this.currentArticle != null) || (oldArticle != null && this.currentArticle == null) || (oldArticle != null && this.currentArticle != null && !oldArticle.Equals(this.currentArticle));
					this.currentPRDX = (this.currentArticle != null) ? this.currentArticle.PRD0 : null;
					this.currentWST7 = (this.currentArticle != null) ? this.currentArticle.WST0 : null;
					this.currentABO0 = (this.currentArticle != null) ? this.currentArticle.ABO0 : null;

					var oldPRDXnotnull = oldPRDX;
					var newPRDXnotnull = this.currentPRDX;
					bool prdxchanged = (oldPRDXnotnull == null && newPRDXnotnull != null) || (oldPRDXnotnull != null && newPRDXnotnull == null) || (oldPRDXnotnull != null && newPRDXnotnull != null && !oldPRDXnotnull.Equals(newPRDXnotnull));

					var oldWST7notnull = oldWST7;
					var newWST7notnull = this.currentWST7;
					bool wst7changed = (oldWST7notnull == null && newWST7notnull != null) || (oldWST7notnull != null && newWST7notnull == null) || (oldWST7notnull != null && newWST7notnull != null && !oldWST7notnull.Equals(newWST7notnull));

					var oldABOnotnull = oldABO0;
					var newABOnotnull = this.currentABO0;
					bool aboChanged = (oldABOnotnull == null && newABOnotnull != null) || (oldABOnotnull != null && newABOnotnull == null) || (oldABOnotnull != null && newABOnotnull != null && !oldABOnotnull.Equals(newABOnotnull));

					// Only three sections build tiles: ingredients, general info and compact WST7.
					// Any other prdxtype or wst7type leaves the list as it is.
					switch (this.detailsType)
					{
						case ArticleDetailsEnum.PRDX:
							switch (this.prdxtype)
							{
								case PRDXDetails.INGREDIENTS_HUBSECTION:
									createPRDXIngredientsTiles(prdxchanged, newPRDXnotnull);
									if (articlechanged)
									{
										// A different article needs the article, ABO and PRD
										// pushed into the ABO tiles; the same article with a new
										// ABO only needs ABO0.
										resetABOTiles(false);
									}
									else if (aboChanged)
									{
										resetABOTiles(true);
									}
									break;
								case PRDXDetails.COMMONINFO_HUBSECTION:
									createPRDXCommonTiles(prdxchanged, newPRDXnotnull);
									break;
							}
							break;
						case ArticleDetailsEnum.WST7:
							switch (this.wst7type)
							{
								case WST7Details.WST7COMPACT_HUBSECTION:
									createWST7CompactTiles(wst7changed, newWST7notnull);
									// Clears EKS0 only when the article is unchanged; a new
									// article also gets its article and WST pushed into the EKS
									// tiles.
									resetEKSTiles(!articlechanged);
									break;
							}
							break;
					}
				}
				catch (Exception e)
				{
					// Errors go to the app handler and are not rethrown; the current fields are
					// already updated, so the list may be only partly built.
					DefaultXamarinActivity.getFoodApp().handleException(e);
				}
			}
		}

		private void createWST7CompactTiles(bool isnewwst, WST newwst)
		{
			if (!isnewwst)
			{
				if (this.Count <= 0)
				{
					this.Add(new BrarivanArticleDetail(this.DataBeanContext)
					{
						wst7type = WST7Details.SECTIONHEADER,
						WST0 = null,
						ColSpan = this.MAXCOLSPAN,
						RowSpan = 1,
						header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "wst7detail_ekstable_row_sectionheader", null)
					});
				}
			}
			else
			{
				// A null new WST still clears the list; every builder below returns early for a
				// null bean, but the section header and footer are added anyway.
				this.Clear();
				this.createWST7CompactHeaderInfoTile(newwst, this.MAXCOLSPAN);
				this.createWST7CompactPrseBigTile(newwst, this.MAXCOLSPAN);
				this.createBrarivanArticleTile(WST7Details.KINF, hasheader: false, bean: newwst, aheader: null, mincolspan: Math.Min(2, this.MAXCOLSPAN), maxcolspan: this.MAXCOLSPAN);
				this.createBrarivanArticleTile(WST7Details.KINF2, hasheader: false, bean: newwst, aheader: null, mincolspan: 1, maxcolspan: this.MAXCOLSPAN);
				this.createBrarivanArticleTile(WST7Details.INFO_LOGISTIC, hasheader: false, bean: newwst, aheader: null, mincolspan: 1, maxcolspan: this.MAXCOLSPAN);
				this.createBrarivanArticleTile(WST7Details.INFO_TIME, hasheader: false, bean: newwst, aheader: null, mincolspan: 1, maxcolspan: this.MAXCOLSPAN);
				this.createBrarivanArticleTableTile<WST7HeaderValuePair>(WST7Details.WST7_DETAILS_COMPACT_ROW, hasheader: false, bean: newwst, aheader: null, colspan: Math.Min(2, this.MAXCOLSPAN), pos: -1);
				this.Add(new BrarivanArticleDetail(this.DataBeanContext)
				{
					wst7type = WST7Details.SECTIONHEADER,
					WST0 = null,
					ColSpan = this.MAXCOLSPAN,
					RowSpan = 1,
					header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "wst7detail_ekstable_row_sectionheader", null)
				});
				this.createBrarivanArticleTableTile<EKS>(WST7Details.WST7_DETAIL_EKSTABLE, hasheader: true, bean: newwst, aheader: "", colspan: this.MAXCOLSPAN, pos: -1);
				Add(new BrarivanArticleDetail(this.DataBeanContext)
				{
					wst7type = WST7Details.REPORT_COPYRIGHT,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					value = null
				});
			}
		}

		/// <summary>
		/// Adds the large PRSE tile only for a WST that is not a remark or header and whose first
		/// PRSE text is not empty; the second text only adds height.
		/// </summary>
		private void createWST7CompactPrseBigTile(WST bean, int colspan)
		{
			if (bean == null)
			{
				return;
			}
			if (bean.RemarkOrHeader)
			{
				return;
			}
			string txt0 = (string)SharedConverter.brarivanArticlePRSEConverter.Convert(bean, null, "prse", null);
			string txt1 = (string)SharedConverter.brarivanArticlePRSEConverter.Convert(bean, null, "prse1", null);
			if (TextUtils.isEmpty(txt0))
			{
				return;
			}

			// One and a half header heights, plus one line when the second text exists. Adding 0.5
			// and rounding away from zero gives the ceiling for a fraction and one more for a
			// whole number, e.g. 2.2 becomes 3 and 2.0 also becomes 3.
			double tileheight = SharedResources.BrarivanArticleTileHeaderHeight * 1.5;
			if (!TextUtils.isEmpty(txt1))
			{
				tileheight += SharedResources.BrarivanArticleTileSingleLineHeight;
			}
			int collalmostcoveredby = (int)Math.Round((int)Math.Round(tileheight + 0.5, 0, MidpointRounding.AwayFromZero) / SharedResources.BrarivanArticleTileHeight + 0.5, 0, MidpointRounding.AwayFromZero);
			this.Add(new BrarivanArticleDetail(this.DataBeanContext)
			{
				wst7type = WST7Details.PRSE_BIG,
				WST0 = bean,
				ColSpan = colspan,
				RowSpan = collalmostcoveredby,
				header = null
			});
		}

		/// <summary>
		/// Header tile with a fixed height taken from the semi-large image border plus 15 percent,
		/// so its rowspan does not depend on the WST content.
		/// </summary>
		private void createWST7CompactHeaderInfoTile(WST bean, int colspan)
		{
			if (bean == null)
			{
				return;
			}
			if (bean.RemarkOrHeader)
			{
				return;
			}
			int collalmostcoveredby = (int)Math.Round((int)Math.Round(SharedResources.BrarivanArticleImageSemiLargeBorderHeight * 1.15 + 0.5, 0, MidpointRounding.AwayFromZero) / SharedResources.BrarivanArticleTileHeight + 0.5, 0, MidpointRounding.AwayFromZero);
			this.Add(new BrarivanArticleDetail(this.DataBeanContext)
			{
				wst7type = WST7Details.WST7_DETAILS_COMPACT_HEADER,
				WST0 = bean,
				ColSpan = colspan,
				RowSpan = collalmostcoveredby,
				header = null
			});
		}

		private void createPRDXCommonTiles(bool isnewprd, PRD newprd)
		{
			if (!isnewprd)
			{
				if (Count <= 0)
				{
					Add(new BrarivanArticleDetail(DataBeanContext)
					{
						prdxtype = PRDXDetails.SECTIONHEADER,
						PRD0 = null,
						ColSpan = MAXCOLSPAN,
						RowSpan = 1,
						header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_general_header", null)
					});
					Add(new BrarivanArticleDetail(DataBeanContext)
					{
						prdxtype = PRDXDetails.SECTIONHEADER,
						PRD0 = null,
						ColSpan = MAXCOLSPAN,
						RowSpan = 1,
						header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "title_activity_prd_detail_common", null)
					});
					Add(new BrarivanArticleDetail(DataBeanContext)
					{
						prdxtype = PRDXDetails.SECTIONHEADER,
						PRD0 = null,
						ColSpan = MAXCOLSPAN,
						RowSpan = 1,
						header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_package_units_header", null)
					});
				}
			}
			else
			{
				Clear();
				createBrarivanArticleManufacturerInfoTile(newprd, MAXCOLSPAN);
				// The brandshop action tile appears only when browsing is on and an ERZ built from
				// the product's ERZ_ID is found in the ERZ search model.
				if (isBrandshopBrowsingOn
					&& newprd != null
					&& _foodApp.PresentationModel.ERZSearchModel.getItem(new ERZ(newprd.ERZ_ID, null, null, false)) != null)
				{
					createBrarivanArticleSpecialActionsTile(newprd, this.currentArticle, MAXCOLSPAN, MAXCOLSPAN, PRDXSpecialActions.SpecialActionType.BRANDSHOP);
				}
				Add(new BrarivanArticleDetail(DataBeanContext)
				{
					prdxtype = PRDXDetails.SECTIONHEADER,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_general_header", null)
				});
				createBrarivanArticleTile(PRDXDetails.COMMONINFO, hasheader: false, bean: newprd, aheader: null, mincolspan: Math.Min(MAXCOLSPAN, 2), maxcolspan: MAXCOLSPAN);
				createBrarivanArticleCertificationsBannerTile(newprd, MAXCOLSPAN);
				createBrarivanArticleTableTile(PRDXDetails.GENERALINFORMATIONLIST, hasheader: false, bean: newprd, aheader: null, colspan: Math.Min(MAXCOLSPAN, 2));
				Add(new BrarivanArticleDetail(DataBeanContext)
				{
					prdxtype = PRDXDetails.SECTIONHEADER,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "title_activity_prd_detail_common", null)
				});
				createBrarivanArticleTile(PRDXDetails.STORAGEINFO, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_storage_instructions_lbl", null), mincolspan: 1, maxcolspan: MAXCOLSPAN);
				createBrarivanArticleTile(PRDXDetails.PREPARATIONSINFO, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_preparations_lbl", null), mincolspan: 1, maxcolspan: MAXCOLSPAN);
				createUserSpecificInfoTiles(newprd, 1, MAXCOLSPAN);
				createBrarivanArticleTile(PRDXDetails.DIETTYPES, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_diettypes_lbl", null), mincolspan: 1, maxcolspan: MAXCOLSPAN);
				Add(new BrarivanArticleDetail(DataBeanContext)
				{
					prdxtype = PRDXDetails.SECTIONHEADER,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_package_units_header", null)
				});
				createBrarivanArticleTableTile(PRDXDetails.UNITTYPE_TRADINGUNIT, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_trading_unit_header", null), colspan: Math.Min(MAXCOLSPAN, 2));
				createBrarivanArticleTableTile(PRDXDetails.UNITTYPE_INDIVIDUALPACKAGE, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_unit_pack_header", null), colspan: Math.Min(MAXCOLSPAN, 2));
				createBrarivanArticleTableTile(PRDXDetails.UNITTYPE_PALETTE, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_common_palette_header", null), colspan: Math.Min(MAXCOLSPAN, 2));
				Add(new BrarivanArticleDetail(DataBeanContext)
				{
					prdxtype = PRDXDetails.PRINS_COPYRIGHT,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					value = null
				});
			}
		}

		/// <summary>
		/// Rebuilds the ingredients page for a changed PRD; an unchanged PRD keeps its tiles, and
		/// an empty list gets only the additives and allergens headers.
		/// </summary>
		private void createPRDXIngredientsTiles(bool isnewprd, PRD newprd)
		{
			if (!isnewprd)
			{
				if (Count <= 0)
				{
					Add(new BrarivanArticleDetail(DataBeanContext)
					{
						prdxtype = PRDXDetails.SECTIONHEADER,
						PRD0 = null,
						ColSpan = MAXCOLSPAN,
						RowSpan = 1,
						header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_additivesheader", null)
					});
					Add(new BrarivanArticleDetail(DataBeanContext)
					{
						prdxtype = PRDXDetails.SECTIONHEADER,
						PRD0 = null,
						ColSpan = MAXCOLSPAN,
						RowSpan = 1,
						header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_allergensheader", null)
					});
				}
			}
			else
			{
				Clear();

				// The complaint action tile is left out while food inspection is on.
				if (!this.isFoodInspectionOn)
				{
					createBrarivanArticleSpecialActionsTile(newprd, this.currentArticle, MAXCOLSPAN, MAXCOLSPAN, PRDXSpecialActions.SpecialActionType.PRDXCOMPLAIN);
				}
				BrarivanArticleDetail ingredients = createBrarivanArticleTile(PRDXDetails.INGREDIENTS, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_lbl", null), mincolspan: MAXCOLSPAN, maxcolspan: MAXCOLSPAN);
				BrarivanArticleDetail nutrients = createBrarivanArticleTableTile(PRDXDetails.NUTRIENTSLIST, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_nutrients_lbl", null), colspan: Math.Min(MAXCOLSPAN, 2));
				// align ingredients on the left if there are few ingredients and many nutrients
				if (MAXCOLSPAN > 2)
				{
					if (nutrients != null && ingredients != null)
					{
						// Example: with 4 columns, nutrients 2 wide and 6 rows tall, and
						// ingredients 3 rows tall, 3 < 5 holds, so ingredients shrink to 2 columns
						// and sit next to the nutrients. The tile is already in the list, so this
						// changes the item's own property.
						if ((int)nutrients.ColSpan <= 2 && (int)ingredients.RowSpan < (int)nutrients.RowSpan - 1)
						{
							ingredients.ColSpan = MAXCOLSPAN - (int)nutrients.ColSpan;
						}
					}
				}

				Add(new BrarivanArticleDetail(DataBeanContext)
				{
					prdxtype = PRDXDetails.SECTIONHEADER,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_additivesheader", null)
				});
				createBrarivanArticleTile(PRDXDetails.ADDITIVEINFO, hasheader: false, bean: newprd, aheader: null, mincolspan: 1, maxcolspan: MAXCOLSPAN);
				createBrarivanArticleTableTile(PRDXDetails.ADDITIVESLIST, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_additives_lbl", null), colspan: Math.Min(MAXCOLSPAN, 2));
				createBrarivanArticleTableTile(PRDXDetails.DECLAREDADDITIVESLIST, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_additivelabels_lbl", null), colspan: Math.Min(MAXCOLSPAN, 2));
				Add(new BrarivanArticleDetail(DataBeanContext)
				{
					prdxtype = PRDXDetails.SECTIONHEADER,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					header = (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_allergensheader", null)
				});
				createBrarivanArticleTile(PRDXDetails.ALLERGENSINFO, hasheader: false, bean: newprd, aheader: null, mincolspan: 1, maxcolspan: MAXCOLSPAN);
				createBrarivanArticleAllergensBannerTile(newprd, Math.Min(MAXCOLSPAN, 2));
				createBrarivanArticleTableTile(PRDXDetails.ALLERGENSLIST, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_allergens_lbl", null), colspan: 1);
				createBrarivanArticleTableTile(PRDXDetails.ALLERGENSALBALIST, hasheader: true, bean: newprd, aheader: (string)SharedConverter.simpleLabelConverter.Convert(null, null, "prd_detail_ingredients_allergensalba_lbl", null), colspan: Math.Min(MAXCOLSPAN, 2));
				createBrarivanArticleTile(PRDXDetails.GVODECLARATION, hasheader: false, bean: newprd, aheader: null, mincolspan: MAXCOLSPAN, maxcolspan: MAXCOLSPAN);
				Add(new BrarivanArticleDetail(DataBeanContext)
				{
					prdxtype = PRDXDetails.PRINS_COPYRIGHT,
					PRD0 = null,
					ColSpan = MAXCOLSPAN,
					RowSpan = 1,
					value = null
				});
			}
		}

		/// <summary>
		/// Fixed per instance by the constructor; only the ingredients section reads it.
		/// </summary>
		private readonly bool isFoodInspectionOn;

		private readonly bool isBrandshopBrowsingOn;

		/// <summary>
		/// Sizes the action tile from a fixed marker text that splits into three lines, each
		/// counting at least one line. With mincolspan equal to maxcolspan, as both callers pass,
		/// the column count is fixed and only the rows vary.
		/// </summary>
		private BrarivanArticleDetail createBrarivanArticleSpecialActionsTile(PRD bean, BrarivanArticle aarticle, int mincolspan, int maxcolspan, PRDXSpecialActions.SpecialActionType atype)
		{
			if (bean == null)
			{
				return null;
			}
			string txt = "\r\n****action****\r\n";
			int rowspan, colspan;
			calculateColRowSpan(txt, this.maxLetters, 0, SharedResources.BrarivanArticleTileSingleLineHeight, SharedResources.BrarivanArticleTileHeight, mincolspan, maxcolspan, out rowspan, out colspan);
			var retval = new PRDXSpecialActions(this.DataBeanContext, null, aarticle, atype)
			{
				prdxtype = PRDXDetails.PRDDetailsSpecialActions,
				PRD0 = bean,
				ColSpan = colspan,
				RowSpan = rowspan,
				header = null
			};
			Add(retval);
			return retval;
		}

		/// <summary>
		/// Returns null, adding nothing, when the PRD is null or the converter gives no text for
		/// the detail kind; callers such as the ingredients layout rely on this null.
		/// </summary>
		private BrarivanArticleDetail createBrarivanArticleTile(PRDXDetails atype, bool hasheader, PRD bean, string aheader, int mincolspan, int maxcolspan)
		{
			if (bean == null)
			{
				return null;
			}
			var txt = (string)SharedConverter.prdxDetailConverter.Convert(bean, null, atype.ToString(), null);
			if (txt == null)
			{
				return null;
			}
			int rowspan, colspan;
			calculateColRowSpan(txt, this.maxLetters, hasheader ? SharedResources.BrarivanArticleTileHeaderHeight : 0, SharedResources.BrarivanArticleTileSingleLineHeight, SharedResources.BrarivanArticleTileHeight, mincolspan, maxcolspan, out rowspan, out colspan);
			var retval = new BrarivanArticleDetail(this.DataBeanContext)
			{
				prdxtype = atype,
				PRD0 = bean,
				ColSpan = colspan,
				RowSpan = rowspan,
				header = aheader
			};
			this.Add(retval);
			return retval;
		}

		/// <summary>
		/// WST counterpart of the text tile; it also stores the converted text in value and returns
		/// nothing.
		/// </summary>
		private void createBrarivanArticleTile(WST7Details atype, bool hasheader, WST bean, string aheader, int mincolspan, int maxcolspan)
		{
			if (bean == null)
			{
				return;
			}
			var value = (string)SharedConverter.wst7DetailConverter.Convert(bean, null, atype.ToString(), null);
			if (value == null)
			{
				return;
			}
			int rowspan, colspan;
			calculateColRowSpan(value, this.maxLetters, hasheader ? SharedResources.BrarivanArticleTileHeaderHeight : 0, SharedResources.BrarivanArticleTileSingleLineHeight, SharedResources.BrarivanArticleTileHeight, mincolspan, maxcolspan, out rowspan, out colspan);
			this.Add(new BrarivanArticleDetail(this.DataBeanContext)
			{
				wst7type = atype,
				WST0 = bean,
				ColSpan = colspan,
				RowSpan = rowspan,
				header = aheader,
				value = value
			});
		}

		/// <summary>
		/// Row span follows the size of the converted attribute list rather than text length; the
		/// column span is taken as given.
		/// </summary>
		private BrarivanArticleDetail createBrarivanArticleTableTile(PRDXDetails atype, bool hasheader, PRD bean, string aheader, int colspan)
		{
			if (bean == null)
			{
				return null;
			}
			var dlist = (J2CList<PRD.PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(bean, null, atype.ToString(), null);
			if (dlist == null)
			{
				return null;
			}
			var rowspan = calculateRowSpanFor(dlist, SharedResources.BrarivanArticleTileTableRowHeight, hasheader ? SharedResources.BrarivanArticleTileHeaderHeight : 0, SharedResources.BrarivanArticleTileHeight);
			var retval = new BrarivanArticleDetail(this.DataBeanContext)
			{
				prdxtype = atype,
				PRD0 = bean,
				ColSpan = colspan,
				RowSpan = rowspan,
				header = aheader
			};
			Add(retval);
			return retval;
		}

		/// <summary>
		/// A negative pos appends the tile; any other pos replaces the item at that index, which
		/// must already exist, or the indexer throws. A replace raises a Replace event instead of
		/// Add.
		/// </summary>
		private void createBrarivanArticleTableTile<T>(WST7Details atype, bool hasheader, WST bean, string aheader, int colspan, int pos)
		{
			if (bean == null)
			{
				return;
			}
			var dlist = (J2CList<T>)SharedConverter.wst7DetailConverter.Convert(bean, null, atype.ToString(), null);
			if (dlist == null)
			{
				return;
			}

			var rowspan = calculateRowSpanFor(dlist, SharedResources.BrarivanArticleTileTableRowHeight, hasheader ? SharedResources.BrarivanArticleTileHeaderHeight : 0, SharedResources.BrarivanArticleTileHeight);
			if (pos < 0)
			{
				this.Add(new BrarivanArticleDetail(this.DataBeanContext)
				{
					wst7type = atype,
					WST0 = bean,
					ColSpan = colspan,
					RowSpan = rowspan,
					header = aheader
				});
			}
			else
			{
				this[pos] = new BrarivanArticleDetail(this.DataBeanContext)
				{
					wst7type = atype,
					WST0 = bean,
					ColSpan = colspan,
					RowSpan = rowspan,
					header = aheader
				};
			}
		}

		/// <summary>
		/// Banner row span comes from how many fixed-width banners fit across the tile, with 8
		/// units of spacing counted per banner.
		/// </summary>
		private void createBrarivanArticleAllergensBannerTile(PRD bean, int colspan)
		{
			if (bean == null)
			{
				return;
			}
			var dlist = (J2CList<PRD.PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(bean, null, PRDXDetails.ALLERGENSBANNER.ToString(), null);
			if (dlist == null)
			{
				return;
			}
			// single row can contain X allergens_banners
			int itemsPerRow = (int)Math.Round((double)SharedResources.BrarivanArticleTileWidth * colspan / (SharedResources.BrarivanArticleAllergensBannerTileWidth + 8d) - 0.5, 0, MidpointRounding.AwayFromZero);
			// No banner fits, so no tile is added; this also prevents the division by zero in the
			// next step.
			if (itemsPerRow == 0)
			{
				return;
			}
			// calculate amount of rows that need to be used to display X allergens_banners 
			int neededrows = (int)Math.Round((double)dlist.Count / itemsPerRow + 0.5, 0, MidpointRounding.AwayFromZero);
			// calculate rowspan for the entire tile
			int rowspan = (int)Math.Round((double)(SharedResources.BrarivanArticleAllergensBannerTileHeight * neededrows) / SharedResources.BrarivanArticleTileHeight + 0.5, 0, MidpointRounding.AwayFromZero);
			// Example: 9 allergens at 4 per row give 2.25, so 3 rows; an empty list still gives
			// 0.5, so 1 row. Three 40-high rows over a tile height of 50 give 2.4, so a rowspan of
			// 3.
			this.Add(new BrarivanArticleDetail(this.DataBeanContext)
			{
				prdxtype = PRDXDetails.ALLERGENSBANNER,
				PRD0 = bean,
				ColSpan = colspan,
				RowSpan = rowspan,
				header = null
			});
		}

		/// <summary>
		/// Same sizing rule as the allergens banner, using the certification banner's width and
		/// height.
		/// </summary>
		private void createBrarivanArticleCertificationsBannerTile(PRD bean, int colspan)
		{
			if (bean == null)
			{
				return;
			}
			var dlist = (J2CList<PRD.PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(bean, null, PRDXDetails.CERTIFICATIONSBANNER.ToString(), null);
			if (dlist == null)
			{
				return;
			}
			// single row can contain X certifications_banners
			int itemsPerRow = (int)Math.Round((double)SharedResources.BrarivanArticleTileWidth * colspan / (SharedResources.BrarivanArticleCertificationsBannerTileWidth + 8d) - 0.5, 0, MidpointRounding.AwayFromZero);
			if (itemsPerRow == 0)
			{
				return;
			}
			// calculate amount of rows that need to be used to display X certifications_banners 
			int neededrows = (int)Math.Round((double)dlist.Count / itemsPerRow + 0.5, 0, MidpointRounding.AwayFromZero);
			// calculate rowspan for the entire tile
			int rowspan = (int)Math.Round((double)(SharedResources.BrarivanArticleCertificationsBannerTileHeight * neededrows) / SharedResources.BrarivanArticleTileHeight + 0.5, 0, MidpointRounding.AwayFromZero);
			this.Add(new BrarivanArticleDetail(this.DataBeanContext)
			{
				prdxtype = PRDXDetails.CERTIFICATIONSBANNER,
				PRD0 = bean,
				ColSpan = colspan,
				RowSpan = rowspan,
				header = null
			});
		}

		/// <summary>
		/// The attribute list is only checked for null; its contents do not affect the size, which
		/// uses the same fixed height as the compact WST7 header tile.
		/// </summary>
		private void createBrarivanArticleManufacturerInfoTile(PRD bean, int colspan)
		{
			if (bean == null)
			{
				return;
			}
			var dlist = (J2CList<PRD.PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(bean, null, PRDXDetails.MANUFACTURERINFO.ToString(), null);
			if (dlist == null)
			{
				return;
			}
			int rowspan = (int)Math.Round((int)Math.Round(SharedResources.BrarivanArticleImageSemiLargeBorderHeight * 1.15 + 0.5, 0, MidpointRounding.AwayFromZero) / SharedResources.BrarivanArticleTileHeight + 0.5, 0, MidpointRounding.AwayFromZero);
			Add(new BrarivanArticleDetail(DataBeanContext)
			{
				prdxtype = PRDXDetails.MANUFACTURERINFO,
				PRD0 = bean,
				ColSpan = colspan,
				RowSpan = rowspan,
				header = null
			});
		}

		/// <summary>
		/// Adds one tile per entry whose header and text both contain non-whitespace characters.
		/// Each element is cast to PRD.UserSpecificInfo by the foreach, so another element type
		/// throws. Empty entries are skipped without a tile.
		/// </summary>
		private void createUserSpecificInfoTiles(PRD bean, int mincols, int maxcols)
		{
			if (bean == null)
			{
				return;
			}
			var plist = (J2CList<PRD.PRDAttribute>)SharedConverter.prdxDetailConverter.Convert(bean, null, PRDXDetails.USERSPECIFICINFO.ToString(), null);
			if (plist == null)
			{
				return;
			}

			foreach (PRD.UserSpecificInfo info in plist)
			{
				if (!TextUtils.isEmpty(info.header) && !TextUtils.isEmpty(info.header.Trim())
					&& !TextUtils.isEmpty(info.text) && !TextUtils.isEmpty(info.text.Trim()))
				{
					int rowspan, colspan;
					calculateColRowSpan(info.text, this.maxLetters, SharedResources.BrarivanArticleTileHeaderHeight, SharedResources.BrarivanArticleTileSingleLineHeight, SharedResources.BrarivanArticleTileHeight, mincols, maxcols, out rowspan, out colspan);
					var retval = new BrarivanArticleDetail(this.DataBeanContext)
					{
						prdxtype = PRDXDetails.USERSPECIFICINFO,
						PRD0 = bean,
						ColSpan = colspan,
						RowSpan = rowspan,
						header = info.header,
						value = info.text
					};
					this.Add(retval);
				}
			}
		}

		/**
		 * out: rows and cols
		 */
		private void calculateColRowSpan(string txt, int maxletters, double headerheight, double singlelineheight, double tileheight, int mincols, int maxcols, out int rows, out int cols)
		{
			// Tries each column count from mincols to maxcols and keeps the one with the smallest
			// area, rows times columns; the strict comparison keeps the narrowest on a tie.
			// Example: 100 letters on one line, maxLetters 30, line height 20, tile height 50: 1
			// column needs 2 rows, area 2; 2 columns need 2 rows, area 4, so 1 column wins.
			int oldrows = 999;
			int oldcols = maxcols;
			for (int i = mincols; i <= maxcols; i++)
			{
				int testrows = calculateColRowSpan(txt, maxletters * i, headerheight, singlelineheight, tileheight);
				if (testrows * i < oldrows * oldcols)
				{
					oldrows = testrows;
					oldcols = i;
				}
			}
			rows = oldrows;
			cols = oldcols;
		}

		/**
		 * out: rows
		 */
		private int calculateColRowSpan(string txt, int maxletters, double headerheight, double singlelineheight, double tileheight)
		{
			// Counts display lines: each source line takes its length divided by maxletters, plus
			// 0.5, rounded away from zero. With 40 letters, 90 characters give 3 lines, 80 also
			// give 3, and an empty line gives 1.
			int numlinelength = 0;
			foreach (string line in txt.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None))
			{
				if (line != null)
				{
					numlinelength += (int)Math.Round((double)line.Length / maxletters + 0.5, 0, MidpointRounding.AwayFromZero);
				}
			}
			// Adds the header and half a line of padding and converts to tile rows. Example: no
			// header, 3 lines of 20 and tile height 50 give 70 / 50 = 1.4, so 2 rows.
			return (int)Math.Round((headerheight + (numlinelength * singlelineheight) + (singlelineheight * 0.5)) / tileheight + 0.5, 0, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// A null list or one with at most one item always takes one row. Otherwise two extra rows
		/// are counted; e.g. 5 items of 20 with a 40 header over a tile height of 50 give 180 / 50
		/// = 3.6, so 4 rows.
		/// </summary>
		private static int calculateRowSpanFor<T>(J2CList<T> alist, double onerow, double headerheight, double tileheight)
		{
			if (alist == null)
			{
				return 1;
			}
			if (alist.Count <= 1)
			{
				return 1;
			}
			return (int)Math.Round((headerheight + ((alist.Count + 2) * onerow)) / tileheight + 0.5, 0, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// The two tile set kinds, one per constructor; onNotifyESPChanged and onNotifyABOChanged
		/// each respond to only one of them.
		/// </summary>
		private enum ArticleDetailsEnum
		{
			PRDX,
			WST7
		}
	}
}
