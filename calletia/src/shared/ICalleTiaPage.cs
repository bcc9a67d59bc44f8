using System;
using android.content;

namespace calletia.shared
{
	/// <summary>
	/// A page the navigation engine (RootFrame, CalleTiaDefaultActivity) shows: it is told when it is shown and left,
	/// gets the sub pages it starts, and decides whether the back button closes something of its own first.
	/// </summary>
	public interface ICalleTiaPage : IDisposable
	{
		IDisplayActionSheetHandler DisplayActionSheetHandler { get; set; }

		bool ShouldCancelBackButton();

		void ViewDidLoad();

		void ViewWillDisappear();

		void OnSubIntentStarted(ICalleTiaPage subPage, Intent subIntent);

		void reloadContent();

		void OnResetToolbar();
	}

	/// <summary>
	/// Shows an action sheet at a screen position (the platform sets one on a page where it can).
	/// </summary>
	public interface IDisplayActionSheetHandler
	{
		System.Threading.Tasks.Task<string> DisplayActionSheet(string title, string cancel, string destruction, int x, int y, params string[] buttons);
	}

	/// <summary>
	/// A pane hosted by a page or by another pane; the host disposes it when it goes.
	/// </summary>
	public interface IContentFragment : IDisposable
	{
	}
}
