/*
 * Holds one selectable attribute entry: an integer id, a Name string and a Checked flag, all plain
 * auto-properties with an empty constructor.
 */
using Xamarin.Forms;
using com.biz.brarivan.cloud.model;

using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.app.common;
using com.biz.brarivan.android.pcl;
using com.biz.brarivan.toolkit;
using com.biz.brarivan.android;
using calletia.shared;

namespace calletia.forms
{
    public class MNCEditRecipe4Attribute
    {
        public MNCEditRecipe4Attribute ()
        {
        }

        public int id { get; set; }

        public string Name { get; set; }

        public bool Checked { get; set; }
    }
}
