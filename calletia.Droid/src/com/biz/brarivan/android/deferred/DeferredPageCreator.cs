/*
 * Builds page objects by reflection from a page type and an Intent, and holds the view group that
 * DeferredProgress treats as the current page container. The container is set only through
 * setNavigationPageViewController and stays null until that call. Both controller lookups always
 * return null.
 */
using System;
using android.content;
using android.util;
using Android.Content;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.cloud.system;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using com.biz.brarivan.j2pcl.lang;
using Environment = System.Environment;
using System.Reflection;

namespace com.biz.brarivan.android.deferred
{
    public sealed class DeferredPageCreator : IDeferredPageCreator
    {
		/// <summary>
		/// Read by DeferredProgress.getCurrentView to find where the loading overlay goes; null
		/// until setNavigationPageViewController runs.
		/// </summary>
		public ViewGroup navigationPageView
		{
			get;
			private set;
		}

        /// <summary>
        /// A page type needs a public constructor that takes an Intent and must implement
        /// IBrarivanPage; otherwise the result is null. Constructor exceptions are reported and also
        /// give null.
        /// </summary>
        public IBrarivanPage create(System.Type apage, global::android.content.Intent intent)
        {
            try
            {
                if (apage == null)
                {
                    return null;
                }

                // Only a public constructor whose single parameter is the Intent type matches; a
                // parameterless or differently typed constructor makes GetConstructor return null.
                ConstructorInfo ctor = apage.GetConstructor(new System.Type[] { typeof(global::android.content.Intent) });
                if (ctor == null)
                {
                    return null;
                }

                // The intent is passed through as given, so a null intent reaches the page
                // constructor.
                object apageinstance = ctor.Invoke(new object[] { intent });
                if (!(apageinstance is IBrarivanPage))
                {
                    return null;
                }

                return (IBrarivanPage)apageinstance;

            }
            catch(Exception e)
            {
                // An exception thrown inside the page constructor arrives here wrapped in a
                // TargetInvocationException by Invoke.
                DefaultXamarinActivity.getFoodApp().handleException(e);
            }
            return null;
        }

        public object getCurrentViewController()
        {
            try
            {
			}
            catch
            {
            }
            return null;
        }

        

        public object getRootViewController()
        {
            try
            {
				
			}
			catch
            {
            }
            return null;
        }

        public void setNavigationPageViewController(object acontroller, object aview)
        {
			// The cast throws InvalidCastException for a value that is not a ViewGroup; null is
			// stored as null.
			this.navigationPageView = (ViewGroup)aview;
		}
	}
}
