// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace PluginsManager
{
    public partial class NavigationPaneDropManager
    {

        public NavigationPaneDropManager(object icLeftTabSelectionPanel, ManagedInterfaces.IMusicOrganizerManaged musicOrganizerManaged, Converter.IConverterTrackCollectionAdder converterTrackCollectionAdder)
        {
        }
        public NavigationPaneDropManager()
        {
        }
    }

    public partial class StateNotifier
    {
        public void AddListener(System.Action notifyAboutPluginChangedStateAction)
        {
        }
    }


    public partial class BusinessLogicBridge
    {
        public void SavePluginConfig(object arg1)
        {
        }
    }

    public partial class FooterPluginsViewModel
    {

        public void AnalizeLocalPlugins(bool arg1)
        {
        }
        public PluginsManager.FooterModelInfo FooterModel { get; set; }
    }


    public partial class FooterModelInfo
    {

        public PluginsManager.PluginUnderInvestigation PluginUnderInvestigation { get; set; }
        public System.Enum FooterState { get; set; }
    }


    public partial class PluginUnderInvestigation
    {
        public object GetPluginId()
        {
            return default;
        }
    }

}
