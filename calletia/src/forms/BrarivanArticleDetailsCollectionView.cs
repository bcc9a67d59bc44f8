/*
 * Declares a Xamarin.Forms view whose only content is two bindable properties, article detail data
 * and a tile width, with no layout code of its own. Each element of Items is a separate list of
 * BrarivanArticleDetail.
 */
using System;
using calletia.shared;
using Xamarin.Forms;
using System.Collections.Generic;

namespace calletia.forms {
	public class BrarivanArticleDetailsCollectionView : View
    {
        public const String ITEMS_PROP = "Items";
        public const String TILEWIDTH_PROP = "TileWidth";

		public BrarivanArticleDetailsCollectionView ()
        {
            this.BrarivanArticleTileWidth = SharedResources.BrarivanArticleTileMinWidth;
		}

        /// <summary>
        /// The lambda takes the property name from Items, which matches ITEMS_PROP. The empty-array
        /// default is one static instance, shared by every view that never sets Items.
        /// </summary>
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create<BrarivanArticleDetailsCollectionView, IList<BrarivanArticleDetail> [] >
            (p => p.Items, new IList<BrarivanArticleDetail>[] {});
        
        public IList<BrarivanArticleDetail>[] Items
        {
            get { return (IList<BrarivanArticleDetail>[])GetValue(BrarivanArticleDetailsCollectionView.ItemsProperty); }
            set { SetValue(BrarivanArticleDetailsCollectionView.ItemsProperty, value); }
        }

        public static readonly BindableProperty TileWidthProperty = BindableProperty.Create
            (TILEWIDTH_PROP, typeof(float), typeof(BrarivanArticleDetailsCollectionView), SharedResources.BrarivanArticleTileMinWidth, BindingMode.OneWay);
        
        public float BrarivanArticleTileWidth
        {
            get { return (float)GetValue(BrarivanArticleDetailsCollectionView.TileWidthProperty); }
            set { SetValue(BrarivanArticleDetailsCollectionView.TileWidthProperty, value); }
        }
	}
}
