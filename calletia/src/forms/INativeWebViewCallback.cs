/*
 * Bridge to a platform web view that evaluates JavaScript asynchronously into a string, and that
 * can navigate with an HTTP request message where this is supported.
 */
using System;
using System.Threading.Tasks;

namespace calletia.forms {
    public interface INativeWebViewCallback {
        Task<String> EvaluateJavascriptAsync (string script);
        void NavigateWithHttpRequestMessage (Uri auri, String ua);
        Boolean isSupportNavigationWithHttpRequestMessage ();
    }
}
