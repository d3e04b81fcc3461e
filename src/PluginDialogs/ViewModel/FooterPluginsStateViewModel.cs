/*
 * Derives the plug-in footer states in FooterModel from the local plug-in list that the business
 * logic bridge returns. Without a bridge the list is empty, so the footers show no connected
 * plug-in and WANT_MORE_NORMAL. SetPluginsStateNotifier makes every reported state change rerun
 * the analysis. Those reruns pass false and so never notify again.
 */
using CytaRo.PluginDialogs.Model;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.PluginDialogs.ViewModel
{
    /// <summary>
    /// Works out the footer states from the local plug-ins that the business logic knows.
    /// </summary>
    public class FooterPluginsStateViewModel
    {
        private PluginsBusinessLogicBridge businessLogicBridge;
        private PluginsStateNotifier pluginsStateNotifier;

        public FooterModel FooterModel { get; } = new FooterModel();

        public void SetBusinessLogicBridge(PluginsBusinessLogicBridge businessLogicBridge)
        {
            this.businessLogicBridge = businessLogicBridge;
        }

        /// <summary>
        /// A change of some plug-in's state makes the footers analyse the plug-ins again.
        /// </summary>
        public void SetPluginsStateNotifier(PluginsStateNotifier pluginsStateNotifier)
        {
            this.pluginsStateNotifier = pluginsStateNotifier;
            // Passing false keeps a notified change from firing NotifySomePluginChangedState
            // again, which would loop through this same listener.
            pluginsStateNotifier.AddListener(() => AnalizeLocalPlugins(false));
        }

        /// <summary>
        /// With notifyListeners the other plug-in views are told afterwards that the states may
        /// have changed.
        /// </summary>
        public void AnalizeLocalPlugins(bool notifyListeners)
        {
            List<ILocalPlayerPluginManaged> plugins = businessLogicBridge?.GetLocalPluginsList() ?? new List<ILocalPlayerPluginManaged>();
            // For example, three plug-ins with two connected give SEVERAL_PLUGINS_CONNECTED and a
            // null GlobalPluginUnderInvestigation.
            List<ILocalPlayerPluginManaged> connected = plugins.Where(p => p.IsConnected).ToList();

            switch (connected.Count)
            {
                case 0:
                    FooterModel.GlobalFooterState = GlobalPluginsFooterState.NO_ONE_PLUGINS_CONNECTED;
                    break;
                case 1:
                    FooterModel.GlobalFooterState = GlobalPluginsFooterState.ONE_PLUGIN_CONNECTED;
                    break;
                default:
                    FooterModel.GlobalFooterState = GlobalPluginsFooterState.SEVERAL_PLUGINS_CONNECTED;
                    break;
            }
            // The global footer names a plug-in only when exactly one is connected; with none or
            // several it is cleared.
            FooterModel.GlobalPluginUnderInvestigation = connected.Count == 1 ? connected[0] : null;

            // This takes the first unconnected plug-in in list order. When every plug-in is
            // connected, or there are none, it is null and the footer falls back to
            // WANT_MORE_NORMAL.
            ILocalPlayerPluginManaged notConnected = plugins.FirstOrDefault(p => !p.IsConnected);
            FooterModel.PluginUnderInvestigation = notConnected;
            FooterModel.FooterState = notConnected != null ? PluginFooterState.PLUGIN_UNDER_INVESTIGATION : PluginFooterState.WANT_MORE_NORMAL;

            if (notifyListeners)
            {
                pluginsStateNotifier?.NotifySomePluginChangedState();
            }
        }
    }
}
