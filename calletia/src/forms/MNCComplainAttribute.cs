/*
 * A plain data holder with an integer id, a name and a checked flag, all freely settable, plus an
 * empty constructor; it contains no logic.
 */
namespace calletia.forms
{
	using com.biz.brarivan.android;
	using com.biz.brarivan.app.common;
	using com.biz.brarivan.cloud.beans;
	using com.biz.brarivan.cloud.lists;
	using com.biz.brarivan.cloud.model;
	using com.biz.brarivan.j2pcl.lang;
	using com.biz.brarivan.j2pcl.math;
	using Xamarin.Forms;
	using com.biz.brarivan.j2pcl.util;

	public class MNCComplainAttribute {
		public int id { get; set; }
		public string Name { get; set;} 
		public bool Checked { get; set; }

		public MNCComplainAttribute () {
		}
	}
}
