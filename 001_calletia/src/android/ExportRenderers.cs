using Xamarin.Forms;
using calletia.android;

// The renderers of the Android head, registered for the Forms classes they are written for, as
// Xamarin.Forms finds them on Android.
[assembly: ExportRenderer(typeof(ContentPage), typeof(CustomContentPageRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeStepper), typeof(NativeStepperRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeStatisticsButton), typeof(NativeStatisticsButtonRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeButton), typeof(CustomButtonRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.ShadowFrame), typeof(ShadowFrameRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.RegularFrame), typeof(RegularFrameRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.BorderFrame), typeof(RegularFrameRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.SettingsSectionFrame), typeof(RegularFrameRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.SearchSuggestionCell), typeof(SearchSuggestionAndroidCellRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.BrarivanArticleDetailsCollectionView), typeof(BrarivanArticleDetailsCollectionViewRenderer))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2ABO), typeof(NativeAndroidListViewRenderer4ABO))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2BSP), typeof(NativeAndroidListViewRenderer4BSP))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2EKP), typeof(NativeAndroidListViewRenderer4EKP))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2LGP), typeof(NativeAndroidListViewRenderer4LGP))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2WST), typeof(NativeAndroidListViewRenderer4WST))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2EKL), typeof(NativeAndroidListViewRenderer4EKL))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2EditEKL), typeof(NativeAndroidListViewRenderer4EditEKL))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2SortEKL), typeof(NativeAndroidListViewRenderer4SortEKL))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2SelectEKL), typeof(NativeAndroidListViewRenderer4SelectEKL))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2WGR), typeof(NativeAndroidListViewRenderer4WGR))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2BST), typeof(NativeAndroidListViewRenderer4BST))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2BSPTGroup), typeof(NativeAndroidListViewRenderer4BSPTGroup))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeListView2LGB), typeof(NativeAndroidListViewRenderer4LGB))]
[assembly: ExportRenderer(typeof(calletia.forms.NativeWebView), typeof(NativeWebViewRenderer))]
