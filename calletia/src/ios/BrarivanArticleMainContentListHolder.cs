/*
 * Holds a single Transaction passed in at construction and exposes it read-only through
 * BrarivanArticleListTransaction. The field is not reassigned after the constructor, so the
 * property returns that same reference, including null if null was passed.
 */
using android.os;
using android.view;
using android.widget;
using android.net;

using Xamarin.Forms;

using com.biz.brarivan.app.common;
using com.biz.brarivan.app.model;
using com.biz.brarivan.app.model.data;

using com.biz.brarivan.cloud.interfaces;
using com.biz.brarivan.cloud.model;

using com.biz.brarivan.android;

namespace calletia.ios
{
	public class BrarivanArticleMainContentListHolder
	{
		private Transaction articleMainListTransaction;
		
		public BrarivanArticleMainContentListHolder(Transaction articleMainListTransaction) {
			this.articleMainListTransaction = articleMainListTransaction;
		
		}

		public Transaction BrarivanArticleListTransaction{
			get{
				return articleMainListTransaction;
			}
		}

		
	}
}
