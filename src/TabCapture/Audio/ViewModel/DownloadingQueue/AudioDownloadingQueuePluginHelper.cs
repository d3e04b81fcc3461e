/*
 * Gives the queue access to the plugin registry reached through the PluginDialogsManager
 * singleton. It finds the player plugin for a source key and checks or changes its connection. It
 * also tests whether plugins exist by key or name, tracks per-plugin recorded totals against
 * warning limits, and asks the user about raised recording speeds. Most members first require the
 * plugins view model to be initialized, and return a fixed false, null or true otherwise. The
 * total, limit and connect-all members go through PluginsOperations instead, which reads the
 * bridge again on each access and has no initialization check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Capture;
using ManagedInterfaces;
using CytaRo.TabCapture.Audio.View;
using CytaRo.TabCapture.Shared;
using CytaRo.Plugins.ViewModel;
using SolneTor;
using System.Windows.Threading;
using BelsaTra.Utils;
using TormeraCapture.Shared.DownloadLinks;
using CytaRo.TabCapture;

namespace CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue
{
    public static class AudioDownloadingQueuePluginHelper
    {
        static IPluginsOperations PluginsOperations
        {
            get { return PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge; }
        }

        /// <summary>
        /// Returns the local player plugin for the description's source key. It returns null when
        /// plugins are not initialized, when no player plugin matches the key, or when the bridge
        /// has no local instance of it.
        /// </summary>
        public static ILocalPlayerPluginManaged GetPlugin(LinkDescription linkDescription)
        {
            string associatedPluginSourceKey = linkDescription.AssociatedSourceKey;

            if (PluginDialogsManager.Instance.PluginsViewModel.IsInitialized)
            {
                var pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
                if (pluginsViewModel.MultiPluginsBridge.IsPluginBySourceKeyExists(associatedPluginSourceKey, true, EnumPluginFunctionality.Player))
                {
                    var plugin = pluginsViewModel.MultiPluginsBridge.GetLocalPluginBySourceKey(associatedPluginSourceKey);
                    if (plugin != null)
                    {
                        return plugin;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A null item, uninitialized plugins or no matching player plugin give false. A matching
        /// key with no local instance gives true. Otherwise the result is the plugin's connection
        /// state.
        /// </summary>
        public static bool IsQueueRelatedPluginReady(CapturedItem itemToDownload, bool connectIfDisconnected = false)
        {
            if (itemToDownload != null)
            {
                string associatedPluginSourceKey = itemToDownload.QueuedItem.AssociatedSourceKey;

                if (PluginDialogsManager.Instance.PluginsViewModel.IsInitialized)
                {
                    var pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
                    if (pluginsViewModel.MultiPluginsBridge.IsPluginBySourceKeyExists(associatedPluginSourceKey, true, EnumPluginFunctionality.Player))
                    {
                        var plugin = pluginsViewModel.MultiPluginsBridge.GetLocalPluginBySourceKey(associatedPluginSourceKey);

                        // Check if plugin is set
                        if (plugin != null)
                        {
                            // Connect if it is disconnected and allowed
                            if (!plugin.IsConnected && connectIfDisconnected)
                            {
                                // The connect request is sent only when the caller allows it. The
                                // value returned below is read straight after the request, so it
                                // reflects whatever state the plugin is in by then.
                                PluginDialogsManager.Instance.ChangePluginConnectionState(plugin, true, false, EnumPluginConnectMode.QueueDownloading);
                            }
                            return plugin.IsConnected;
                        }

                        // Player is not set
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the plugin is still connected after a synchronous disconnect, so false
        /// means it is now disconnected. True comes back when plugins are not initialized, when no
        /// download-method plugin has that name, or when the plugin found is not a local player
        /// plugin.
        /// </summary>
        public static bool DisconnectRelatedPlugin(string pluginName)
        {
            if (PluginDialogsManager.Instance.PluginsViewModel.IsInitialized)
            {
                var pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
                if (IsPluginByNameExist(pluginName, EnumPluginFunctionality.DownloadMethod))
                {
                    // The as cast gives null for plugins that do not implement the local player
                    // interface, and the disconnect is then skipped.
                    var plugin = pluginsViewModel.MultiPluginsBridge.GetPluginByName(pluginName, false, EnumPluginFunctionality.DownloadMethod) as ILocalPlayerPluginManaged;
                    if (plugin != null)
                    {
                        if (plugin.IsConnected)
                        {
                            plugin.DisconnectSync();
                        }
                        return plugin.IsConnected;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True only when plugins are initialized, a local plugin exists for the key, and that
        /// plugin is connected.
        /// </summary>
        public static bool IsQueueRelatedPluginLocalAndConnected(string sourceKey)
        {
            if (PluginDialogsManager.Instance.PluginsViewModel.IsInitialized)
            {
                var plugin = PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge.GetLocalPluginBySourceKey(sourceKey);

                if (plugin != null)
                {
                    return plugin.IsConnected;
                }

            }
            return false;
        }

        public static bool IsPluginBySourcekeyExist(string sourcekey, EnumPluginFunctionality functionality)
        {
            // The checks short-circuit in order, so a null or empty key returns false without
            // touching the plugin manager.
            return (!string.IsNullOrEmpty(sourcekey) &&
                    PluginDialogsManager.Instance.PluginsViewModel.IsInitialized &&
                    PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge.IsPluginBySourceKeyExists(sourcekey, false, functionality));
        }

        public static bool IsPluginByNameExist(string pluginName, EnumPluginFunctionality functionality)
        {
            return (!string.IsNullOrEmpty(pluginName) &&
                    PluginDialogsManager.Instance.PluginsViewModel.IsInitialized &&
                    PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge.IsPluginByNameExists(pluginName, false, functionality));
        }

        /// <summary>
        /// Names with no local plugin are ignored; otherwise the count is added to that plugin's
        /// running total.
        /// </summary>
        public static void AddTotalRecordedItemsByPlugin(string pluginName, int add)
        {
            var plugin = PluginsOperations.GetLocalPluginByName(pluginName);
            if (plugin != null)
            {
                plugin.TotalRecorded += add;
            }
        }

        /// <summary>
        /// A limit of zero or less means no warning, and unknown plugin names return false. With
        /// TotalRecorded 18 and a limit of 20, adding 2 gives 20 and stays under; adding 3 gives 21
        /// and is over.
        /// </summary>
        public static bool IsTotalRecordedOverWarningLimits(string pluginName, int newApplicantsCount)
        {
            var plugin = PluginsOperations.GetLocalPluginByName(pluginName);
            if (plugin != null)
            {
                var limit = plugin.GetMaxDownloadLimitBeforeWarning();
                if (limit > 0)
                {
                    return plugin.TotalRecorded + newApplicantsCount > limit;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true without asking when the plugin is not found, has no speed set, or runs at
        /// Normal speed or slower. A null RecordingSpeed makes the lifted comparison false.
        /// </summary>
        public static bool IsStartAllowedByPluginsSpeedLimitation(string pluginName)
        {
            // this method is called im main thread...
            var pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
            var plugin = pluginsViewModel.MultiPluginsViewModel.GetPluginWithSpeedLimitsByName(pluginName);
            if (plugin != null && plugin.RecordingSpeed?.Speed > (uint)JobRecordingSpeed.Normal)
            {
                // The answer is read as soon as ShowWarningDialog returns.
                var hswDialog = new HighSpeedWarningDialog();
                hswDialog.ShowWarningDialog(plugin, true);
                var answer = hswDialog.ResultAction;
                if (answer == HighSpeedWarningDialog.HighSpeedWarningDialogAction.Proceed)
                {
                    return true;
                }
                else if (answer == HighSpeedWarningDialog.HighSpeedWarningDialogAction.Reset)
                {
                    // Reset puts the speed back to Normal, saves the plugin config and refreshes
                    // the plugins view before allowing the start. First throws if the plugin
                    // offers no Normal speed. Any answer other than Proceed or Reset blocks the
                    // start.
                    plugin.RecordingSpeed = plugin.GetRecordingSpeeds().First(s => s.Speed == (uint)JobRecordingSpeed.Normal);
                    plugin.IsRecommendedSpeedSelected = plugin.RecordingSpeed.IsDefault;
                    pluginsViewModel.BusinessLogicBridge.SavePluginConfig(plugin.GetPluginId());
                    pluginsViewModel.MultiPluginsViewModel.Update();
                    return true;
                }
                return false;
            }
            return true;
        }

        public static void ConnectAllQueueRelatedPlugins(IEnumerable<string> associatedPluginNames)
        {
            if (associatedPluginNames.Any())
            {
                // The set removes repeated names, so a plugin shared by many queue items gets one
                // connect request. Only local plugins that are currently disconnected are asked to
                // connect.
                foreach (var pluginName in new HashSet<string>(associatedPluginNames))
                {
                    var plugin = PluginsOperations.GetLocalPluginByName(pluginName);
                    if (plugin != null && !plugin.IsConnected)
                    {
                        LogHelper.Info("QueueDownloading", "ConnectAllQueueRelatedPlugins", "Trying to connect " + pluginName);
                        PluginDialogsManager.Instance.ChangePluginConnectionState(plugin, true, false, EnumPluginConnectMode.QueueDownloading, false);
                    }
                }
            }
        }
    }
}
