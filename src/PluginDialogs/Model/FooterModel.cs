using ManagedInterfaces;

namespace CytaRo.PluginDialogs.Model
{
    /// <summary>
    /// What the plug-in footers show: the state over all plug-ins, the one connected plug-in when
    /// there is exactly one, and the first plug-in that is not connected yet.
    /// </summary>
    public class FooterModel : BindableObject
    {
        public GlobalPluginsFooterState GlobalFooterState
        {
            get { return globalFooterState; }
            set { SetAndNotify(ref globalFooterState, value, nameof(GlobalFooterState)); }
        }
        private GlobalPluginsFooterState globalFooterState = GlobalPluginsFooterState.UNKNOWN;

        public ILocalPlayerPluginManaged GlobalPluginUnderInvestigation
        {
            get { return globalPluginUnderInvestigation; }
            set { SetAndNotify(ref globalPluginUnderInvestigation, value, nameof(GlobalPluginUnderInvestigation)); }
        }
        private ILocalPlayerPluginManaged globalPluginUnderInvestigation;

        public PluginFooterState FooterState
        {
            get { return footerState; }
            set { SetAndNotify(ref footerState, value, nameof(FooterState)); }
        }
        private PluginFooterState footerState = PluginFooterState.UNKNOWN;

        public ILocalPlayerPluginManaged PluginUnderInvestigation
        {
            get { return pluginUnderInvestigation; }
            set { SetAndNotify(ref pluginUnderInvestigation, value, nameof(PluginUnderInvestigation)); }
        }
        private ILocalPlayerPluginManaged pluginUnderInvestigation;
    }
}
