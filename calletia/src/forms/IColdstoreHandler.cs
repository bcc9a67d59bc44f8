using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace calletia.forms {
    /// <summary>
    /// Receives articles that are being added to the coldstore.
    /// </summary>
    public interface IColdstoreHandler {
        // Adds the bean to the underlying coldstore data model/source
        void OnAdd2Coldstore(IList<Object> beans);
        /// <summary>
        /// Overload with no beans; what it adds is up to the implementer.
        /// </summary>
        void OnAdd2Coldstore();
    }
}
