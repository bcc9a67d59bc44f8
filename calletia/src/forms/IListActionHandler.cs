/*
 * Handler that receives a list action as a string and returns a bool result.
 */
using System;

namespace calletia.forms {
    public interface IListActionHandler {
        bool OnListActionCommand(String action);
    }
}
