/*
 * Holds an id, a display name and a checked flag for one selectable item, with plain settable
 * properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.beans;
using static com.biz.brarivan.cloud.beans.PRD;
using com.biz.brarivan.cloud.model;
using com.biz.brarivan.j2pcl.util;
using calletia.shared;

namespace calletia.forms
{
	public class MNCEditEKFAddress4Attribute
	{
		public int id { get; set; }

		public string Name { get; set; }

		public bool Checked { get; set; }
	}
}
