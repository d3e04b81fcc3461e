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

    public class PluginsViewModel
    {

        public PluginsManager.StateNotifier StateNotifier { get; set; }

        public System.Action PluginsInitializedAction { get; set; }

        public void Initialize(Wishlist.WishesAndSearchBusinessLogicBase wnsBusLog)
        {
        }
        public bool IsInitialized { get; set; }

        public PluginsManager.BusinessLogicBridge BusinessLogicBridge { get; set; }

        public PluginsManager.FooterPluginsViewModel FooterPluginsViewModel { get; set; }
    }


    public class StateNotifier
    {
        public void AddListener(System.Action notifyAboutPluginChangedStateAction)
        {
        }
    }


    public class BusinessLogicBridge
    {
        public void SavePluginConfig(object arg1)
        {
        }
    }

    public class FooterPluginsViewModel
    {

        public void AnalizeLocalPlugins(bool arg1)
        {
        }
        public PluginsManager.FooterModelInfo FooterModel { get; set; }
    }


    public class FooterModelInfo
    {

        public PluginsManager.PluginUnderInvestigation PluginUnderInvestigation { get; set; }
        public System.Enum FooterState { get; set; }
    }


    public class PluginUnderInvestigation
    {
        public object GetPluginId()
        {
            return default;
        }
    }

}
