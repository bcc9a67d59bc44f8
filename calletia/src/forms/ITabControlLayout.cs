/*
 * Tab layout contract that takes three module collections and hooks its events to a
 * NavigationPage.
 */
using Xamarin.Forms;
using calletia.ios;
using calletia.shared;

namespace calletia.forms {
    public interface ITabControlLayout {
        void setPingModules(ObservedCalleTiaModuleCollection modules1, ObservedCalleTiaModuleCollection modules2, ObservedCalleTiaModuleCollection modules3);
        void initEventsFor(NavigationPage navigationPage);
    }

}
