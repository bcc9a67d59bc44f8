/*
 * Listener asked to search for some text, optionally as an extended search.
 */
using System;

namespace calletia.forms {
    public interface ISearchTransactionListener
    {
        void doPerformSearch(String searchtext, Boolean extendedsearch);
    }
}
