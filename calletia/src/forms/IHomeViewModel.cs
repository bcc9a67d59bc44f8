/*
 * Contract for a home page entry that exposes a title, header and content views, and an index.
 */
using System;
using Xamarin.Forms;

namespace calletia.forms {

    public interface IHomeViewModel {
        string Title { get; set; }
        View Content { get; set; }
        View Header { get; set; }
        int Index { get; set; }
    }

}
