/*
 * A do-nothing IDetailsContentFragment pane: it ignores the tile width, reports zero insets, does
 * nothing on Dispose and always answers false when asked to hide the ESA selection dialog.
 */
using System;

using Xamarin.Forms;

namespace calletia.forms
{
	public class DummyBrarivanArticleDetailPane : ContentView, IDetailsContentFragment
	{
		public DummyBrarivanArticleDetailPane ()
		{
		}

        #region IDetailsContentFragment

        public void setBrarivanArticleTileWidth (double width) {}
        public double HorizontalInsets { get { return 0; } }

        #endregion

        #region IDisposable

        public void Dispose () {}

        #endregion
        
        #region ESASelectionDialog

        public Boolean HideESASelectionDialog () { return false; }

        #endregion

    }
}
