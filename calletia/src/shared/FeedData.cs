/*
 * Plain holder for a feed's header fields and its FeedItem list; the list exists from construction
 * and has no setter, so callers fill it in place.
 */
using System;
using System.Collections.Generic;
using com.biz.brarivan.j2pcl.util;
namespace calletia.shared
	{
	public class FeedData
		{
		private List< FeedItem > _Items = new List<global::calletia.shared.FeedItem>();
		public String Title
			{
			get;
			set;
			}
		public String Description
			{
			get;
			set;
			}
		public DateTime PubDate
			{
			get;
			set;
			}
		public String FeedUriString
			{
			get;
			set;
			}
		public List< FeedItem > Items
			{
			get
				{
				return _Items;
				}
			}
		}
	}
