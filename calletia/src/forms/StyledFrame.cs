/*
 * Declares four Frame subclasses with no behaviour of their own, as distinct types that styles or
 * renderers can target.
 */
using Xamarin.Forms;

namespace calletia.forms
{
    public class ShadowFrame : Frame
    {
        public ShadowFrame()
        {
        }
    }

    public class SettingsSectionFrame : Frame
    {
        public SettingsSectionFrame()
        {
        }
    }

    public class RegularFrame : Frame
    {
        public RegularFrame()
        {

        }
    }

    public class BorderFrame : Frame
    {
        /// <summary>
        /// These are plain auto-properties rather than BindableProperty, so they can't be binding
        /// targets.
        /// </summary>
        public double BorderWidth { get; set; }
        public int BorderRadius { get; set; }

        public BorderFrame()
        {
        }
    }

}
