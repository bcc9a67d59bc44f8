/*
 * A Xamarin.Forms page that wraps one BrarivanArticleTypedResultPaneEKP04EKL0, built from an
 * Android-style Intent, and passes lifecycle calls through to it. The constructor sets the title
 * from the "page.navigate.title" extra, or to an empty string when that extra is absent, and then
 * installs the pane as Content. Load, appearing, disappearing, back-button, sub-intent and
 * toolbar-reset calls are then forwarded to that pane. Two flags let loading and disposal each run
 * at most once. reloadContent swaps in a fresh pane by disposing the old one and replaying load
 * and appear.
 */
using System;
using android.content;
using android.util;
using com.biz.brarivan.android;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calletia.shared;
using com.biz.brarivan.cloud.model;
using Page = Xamarin.Forms.Page;

namespace calletia.forms
{
	public class EKP0PrseUpdated4EKL0Page : ContentPage, ICalleTiaPage, IBrarivanPage, IDisposable
	{
		//______________________________________________________________________________________________________________

		private readonly Intent _intent;
		/// <summary>
		/// Set by the first Dispose call. After that, ShouldCancelBackButton returns false, and
		/// reloadContent and OnResetToolbar do nothing.
		/// </summary>
		private bool disposedYet;
		/// <summary>
		/// Guards ViewDidLoad so the pane's load step runs once, even though OnAppearing calls
		/// ViewDidLoad on every Android appearance.
		/// </summary>
		private bool didLoadYet;

		//______________________________________________________________________________________________________________

		public EKP0PrseUpdated4EKL0Page(Intent intent)
		{
			_intent = intent;
			BindingContext = this;
			InitializeComponent();
			Title = intent.getStringExtra("page.navigate.title") != null
				? intent.getStringExtra("page.navigate.title")
				: "";
			// Replaces whatever content the XAML load produced.
			Content = new BrarivanArticleTypedResultPaneEKP04EKL0 (this, intent);
		}
		//______________________________________________________________________________________________________________

		public bool ShouldCancelBackButton()
		{
			if (disposedYet) {
				return false;
			}
			try{
				return ((BrarivanArticleTypedResultPaneEKP04EKL0) Content).ShouldCancelBackButton ();
			}catch(Exception ex){
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
			// Reached only after a caught exception, so the back press is then not cancelled.
			return false;
		}

		//______________________________________________________________________________________________________________

		public void ViewDidLoad()
		{
			if (didLoadYet) {
				return;
			}
			didLoadYet = true;
			try{
				OnViewDidLoad();
			}catch(Exception ex){
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		//______________________________________________________________________________________________________________

		public void Dispose()
		{
			if (disposedYet) {
				return;
			}
			disposedYet = true;
			try{
				OnDisposing();
			}catch(Exception ex){
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		//______________________________________________________________________________________________________________

		private void OnViewDidLoad ()
		{
			((BrarivanArticleTypedResultPaneEKP04EKL0)Content).ViewDidLoad ();
		}

		//______________________________________________________________________________________________________________

		private void OnDisposing()
		{
			// Content is null after an earlier disposal, so a repeat call from Dispose or
			// reloadContent returns here instead of casting null.
			if (Content == null) {
				return;
			}

			((BrarivanArticleTypedResultPaneEKP04EKL0)Content).Dispose();
			Content = null;
		}

		//______________________________________________________________________________________________________________

		protected override bool OnBackButtonPressed()
		{
			return base.OnBackButtonPressed ();
		}

		//______________________________________________________________________________________________________________

		public void ViewWillDisappear()
		{
			if (Content == null) {
				return;
			}
			((BrarivanArticleTypedResultPaneEKP04EKL0)Content).ViewWillDisappear();
		}

		//______________________________________________________________________________________________________________

		public void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent)
		{
			if (Content == null) {
				return;
			}
			((BrarivanArticleTypedResultPaneEKP04EKL0)Content).OnSubIntentStarted (subPage, subIntent);
		}

		//______________________________________________________________________________________________________________

		protected override void OnAppearing()
		{
			// Only on Android does appearing trigger the load step, and didLoadYet limits that to
			// the first appearance.
			if (BrarivanDevice.OS == BrarivanTargetPlatform.ANDROID)
			{
				ViewDidLoad();
			}

			base.OnAppearing();
			// Content is null once the page has been disposed, so appearing after disposal reaches
			// only the base class.
			if (Content == null) {
				return;
			}
			((BrarivanArticleTypedResultPaneEKP04EKL0)Content).OnAppearing();
		}

		//______________________________________________________________________________________________________________

		public IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

		//______________________________________________________________________________________________________________

		public void reloadContent ()
		{
			if (disposedYet) {
				return;
			}
			try{
				// The old pane is disposed and cleared before its replacement is built.
				// OnViewDidLoad is called directly, bypassing didLoadYet, so the new pane loads
				// even after the page already has.
				OnDisposing();
				Content = new BrarivanArticleTypedResultPaneEKP04EKL0 (this, _intent);
				OnViewDidLoad();
				// Replays the appear step, base call included, so the new pane gets the same
				// sequence as a first showing.
				OnAppearing();
			}catch(Exception ex){
				DefaultXamarinActivity.getFoodApp().handleException(ex);
			}
		}

		//______________________________________________________________________________________________________________

		public void OnResetToolbar ()
		{
			// Content is null after disposal, so this guard keeps the cast below from running on a
			// disposed page.
			if (disposedYet){
				return;
			}
			try
			{
				((BrarivanArticleTypedResultPaneEKP04EKL0)Content).OnResetToolbar();
			}
			catch (Exception e)
			{
                DefaultXamarinActivity.getFoodApp().handleException(e);
			}
		}

		//______________________________________________________________________________________________________________

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(EKP0PrseUpdated4EKL0Page));
		}

		//______________________________________________________________________________________________________________
	}
}
