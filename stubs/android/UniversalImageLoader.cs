// Stand-in for the UniversalImageLoader binding (UniversalImageLoader.Core): display options and an image loader that records what each ImageView shows.
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using UniversalImageLoader.Core.Display;

namespace UniversalImageLoader.Core.Display
{
    public interface IBitmapDisplayer
    {
    }

    public class RoundedBitmapDisplayer : Java.Lang.Object, IBitmapDisplayer
    {
        public RoundedBitmapDisplayer(int cornerRadiusPixels) { CornerRadius = cornerRadiusPixels; }
        public int CornerRadius { get; }
    }
}

namespace UniversalImageLoader.Core
{
    public sealed class DisplayImageOptions : Java.Lang.Object
    {
        DisplayImageOptions() { }
        public IBitmapDisplayer Displayer { get; private set; }
        public int ImageOnLoading { get; private set; }
        public int ImageForEmptyUri { get; private set; }
        public int ImageOnFail { get; private set; }
        public bool CacheInMemory { get; private set; }
        public bool CacheOnDisk { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly DisplayImageOptions _o = new DisplayImageOptions();
            public Builder Displayer(IBitmapDisplayer displayer) { _o.Displayer = displayer; return this; }
            public Builder ShowImageOnLoading(int imageRes) { _o.ImageOnLoading = imageRes; return this; }
            public Builder ShowImageForEmptyUri(int imageRes) { _o.ImageForEmptyUri = imageRes; return this; }
            public Builder ShowImageOnFail(int imageRes) { _o.ImageOnFail = imageRes; return this; }
            public Builder CacheInMemory(bool cache) { _o.CacheInMemory = cache; return this; }
            public Builder CacheOnDisk(bool cache) { _o.CacheOnDisk = cache; return this; }
            public DisplayImageOptions Build() => _o;
        }
    }

    /// <summary>
    /// Shows the loading image, then fetches the address through <see cref="Fetch"/> (the stand-in HTTP
    /// layer, which sends the vendor's image servlet to the server stand-in) off the UI thread and shows
    /// the result, or the failure image. Without a fetcher the address is only recorded on the ImageView (ImageUri).
    /// </summary>
    public sealed class ImageLoader : Java.Lang.Object
    {
        /// <summary>Returns the image bytes for an address, or throws.</summary>
        public static Func<string, byte[]> Fetch = com.biz.brarivan.cloud.connections.ServerHttp.GetBytes;

        public static ImageLoader Instance { get; } = new ImageLoader();
        ImageLoader() { }

        public void DisplayImage(string uri, ImageView imageView, DisplayImageOptions options)
        {
            if (imageView == null) return;
            imageView.ImageUri = uri;
            if (string.IsNullOrEmpty(uri))
            {
                if (options != null) imageView.SetImageResource(options.ImageForEmptyUri);
                return;
            }
            if (options != null) imageView.SetImageResource(options.ImageOnLoading);
            var fetch = Fetch;
            if (fetch == null) return;
            var ui = new Handler(Looper.MainLooper);
            Task.Run(() =>
            {
                byte[] data = null;
                try { data = fetch(uri); } catch (Exception) { data = null; }
                ui.Post(() =>
                {
                    if (imageView.ImageUri != uri) return; // the view was reused for another picture
                    if (data != null && data.Length > 0) imageView.SetImageBitmap(new Bitmap(0, 0) { Source = uri });
                    else if (options != null) imageView.SetImageResource(options.ImageOnFail);
                });
            });
        }
    }
}
