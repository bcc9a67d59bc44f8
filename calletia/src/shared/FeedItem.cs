/*
 * Holds one feed entry's text fields, link and image URIs, and picks a display image: the first
 * collected URI, or a shared placeholder when there are none.
 */
using System;
using com.biz.brarivan.j2pcl.util;
namespace calletia.shared
	{
	public class FeedItem
		{
		private J2CList< Uri > _images;
		public String Title
			{
			get;
			set;
			}
		public String Author
			{
			get;
			set;
			}
		public String Content
			{
			get;
			set;
			}
		public DateTime PubDate
			{
			get;
			set;
			}
		public Uri Link
			{
			get;
			set;
			}
		public String Id
			{
			get;
			set;
			}
		public String Icon
			{
			get;
			set;
			}
		public String Category
			{
			get;
			set;
			}
		public J2CList< Uri > Images
			{
			get
				{
				// Created on first read, so Images never returns null and callers can add URIs
				// straight to it.
				if(_images == null)
				{
					_images = new J2CVector< Uri >();
				};
				return _images;
				}
			}
		public Object Image
			{
			get
			{
			if(Images.Count > 0)
			{
				return Images[0];
				};
				return SharedResources.def_placeholder_img;
				}
			}
		public String Description
			{
			get;
			set;
			}
		}
	}
