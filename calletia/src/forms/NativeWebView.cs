using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace calletia.forms
{
	/// <summary>
	/// A web view whose platform renderer runs scripts on the loaded page and may drop the session cookie.
	/// </summary>
	public class NativeWebView : WebView
	{
		public bool CookiesEnabled { get; set; } = true;

		public string CookiesURL { get; set; }

		public Uri[] ExternalLaunchURIs { get; set; }

		public INativeWebViewCallback NativeWebViewCallback { get; set; }

		public Task<string> EvaluateJavascript(string script)
		{
			return NativeWebViewCallback.EvaluateJavascriptAsync(script);
		}
	}
}
