/*
 * Pager item contract with on and off colors, a selection indicator color, a border color and
 * widths, and a Highlighted flag that can be read and set.
 */
using System;
using Xamarin.Forms;

namespace calletia.forms {
    public interface IPINPagerItem
    {
        Color color_on { get; set; }
        Color color_off { get; set; }
        Color color_selection_indicator { get; set; }
        Color color_selection_indicator_border { get; set; }
        Double width_selection_indicator { get; set; }
        Double width_selection_indicator_border { get; set; }

        Boolean Highlighted { get; set; }
    }
}
