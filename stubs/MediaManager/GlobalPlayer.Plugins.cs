// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace GlobalPlayer.Plugins
{

    public partial class BusinessLogicBridge
    {
        public void SavePluginConfig(object arg1)
        {
        }
    }

    public partial class FooterPluginsViewModel
    {

        public GlobalPlayer.Plugins.FooterModelInfo FooterModel { get; set; }
        public void AnalizeLocalPlugins(bool arg1)
        {
        }
    }


    public partial class FooterModelInfo
    {

        public System.Enum GlobalFooterState { get; set; }
        public GlobalPlayer.Plugins.GlobalPluginUnderInvestigation GlobalPluginUnderInvestigation { get; set; }
    }


    public partial class GlobalPluginUnderInvestigation
    {
        public object GetPluginId()
        {
            return default;
        }
    }

}
