/*
 * Callback that receives a scanned barcode as a string.
 */
using System;

namespace calletia.forms {
    public interface IScanHandler {
        void OnScanResult(String barcode);
    }
}
