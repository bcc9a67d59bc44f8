/*
 * Downloads RSS documents over the app's HTTP layer and parses each into a FeedData with its
 * items. Only one entry per feed URI is kept in the shared source's list. GetFeedsAsync rereads
 * every URI already kept on a worker thread. Feeds is locked whenever it is read or changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using com.biz.brarivan.cloud.connections;

namespace calletia.shared
{
	/// <summary>
	/// Reads the dashboard's RSS feeds (news, brand shop) and keeps the feeds read so far.
	/// </summary>
	public class FeedDataSource
	{
		public List<FeedData> Feeds { get; } = new List<FeedData>();

		/// <summary>
		/// Reads one feed; null when it can't be had. The feed read is kept in the shared source.
		/// </summary>
		public static FeedData GetFeedFromUriStr(string uri)
		{
			FeedData feed;
			try
			{
				feed = Parse(uri, XDocument.Parse(ServerHttp.GetString(uri)));
			}
			catch (Exception)
			{
				// Any failure, download or XML, yields null and leaves the kept entry for that URI
				// as it was.
				return null;
			}
			var feeds = SharedResources.feedDataSource.Feeds;
			lock (feeds)
			{
				// Replacing keeps one entry per URI; the refreshed feed moves to the list's end.
				feeds.RemoveAll(f => f.FeedUriString == uri);
				feeds.Add(feed);
			}
			return feed;
		}

		/// <summary>
		/// Reads every feed kept so far again.
		/// </summary>
		public Task GetFeedsAsync()
		{
			List<string> uris;
			// The URIs are copied under the lock, so the refresh never enumerates the list that
			// each read changes.
			lock (Feeds) uris = Feeds.Select(f => f.FeedUriString).ToList();
			return Task.Run(() => uris.ForEach(u => GetFeedFromUriStr(u)));
		}

		private static FeedData Parse(string uri, XDocument doc)
		{
			// An RSS root holds its data in channel; without one, the root itself is read.
			var channel = doc.Root.Element("channel") ?? doc.Root;
			var feed = new FeedData
			{
				FeedUriString = uri,
				Title = (string)channel.Element("title"),
				Description = (string)channel.Element("description"),
				PubDate = Date(channel.Element("pubDate"))
			};
			foreach (var item in channel.Elements("item"))
			{
				var entry = new FeedItem
				{
					Title = (string)item.Element("title"),
					Author = (string)item.Element("author"),
					Content = (string)item.Element("description"),
					Description = (string)item.Element("description"),
					PubDate = Date(item.Element("pubDate")),
					Id = (string)item.Element("guid"),
					Icon = (string)item.Element("icon"),
					Category = (string)item.Element("category")
				};
				Uri link;
				// A missing or relative link leaves Link unset.
				if (Uri.TryCreate((string)item.Element("link"), UriKind.Absolute, out link))
				{
					entry.Link = link;
				}
				foreach (var enclosure in item.Elements("enclosure"))
				{
					Uri image;
					if (Uri.TryCreate((string)enclosure.Attribute("url"), UriKind.Absolute, out image))
					{
						entry.Images.Add(image);
					}
				}
				feed.Items.Add(entry);
			}
			return feed;
		}

		private static DateTime Date(XElement element)
		{
			DateTime date;
			// A missing or unparsable date becomes DateTime.MinValue.
			return element != null && DateTime.TryParse(element.Value, out date) ? date : DateTime.MinValue;
		}
	}
}
