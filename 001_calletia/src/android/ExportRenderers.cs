using Xamarin.Forms;
using calletia.android;

// The renderers of the Android head, registered for the Forms classes they are written for, as
// Xamarin.Forms finds them on Android.
[assembly: ExportRenderer(typeof(ContentPage), typeof(CustomContentPageRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeWebView), typeof(NativeWebViewRenderer))]
