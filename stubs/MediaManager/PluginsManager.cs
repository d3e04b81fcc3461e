// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace PluginsManager
{
    public partial class NavigationPaneDropManager
    {

        public NavigationPaneDropManager(object icLeftTabSelectionPanel, MOP.MoTabHolder.MusicOrganizerManaged musicOrganizerManaged, Converter.IConverterTrackCollectionAdder converterTrackCollectionAdder)
        {
        }
        public NavigationPaneDropManager()
        {
        }
    }
}
