/*
 * Builds and maintains the view model for all loaded plugins and for the local player plugins
 * among them. After a business-logic bridge is set, InitializeMultiPlugins pulls the plugin lists
 * once, fixes up content-retrieving modes and recording speeds, attaches state listeners and fills
 * the shared MultiPluginsModel that the footer and active-plugin watchers also receive. Plugin
 * state changes arrive through listeners, are marshalled to the UI dispatcher and trigger Update,
 * which recomputes the connected, disconnected and activated lists and a name-to-connected
 * summary. Encoding profiles are pushed to plugins as recording quality after initialization, when
 * site hint data loads and when new capture profile settings are applied.
 */
using ConversionSettings;
using TormeraCapture.Shared.CaptureOperations;
using TormeraComponents;
using CytaRo.Plugins.Model;
using Capture;
using ManagedInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using BelsaTra.Utils;


namespace CytaRo.Plugins.ViewModel
{
    public class MultiPluginsViewModel : BindableObject, IMultiPluginsOperations
    {
        public delegate void ManagedPluginStateChanged(EnumPluginState state, String pluginName, uint pluginId);

        private PluginsBusinessLogicBridge businessLogicBridge;
        private PluginsStateNotifier pluginsStateNotifier;
        /// <summary>
        /// Counter behind GetCommandId, kept per view model instance.
        /// </summary>
        private int nextCommandId;
        /// <summary>
        /// One listener instance is shared by the recording functionality view model and by every
        /// plugin that offers content-retrieving modes.
        /// </summary>
        private PluginRecordinFunctionalityActionsListener recordinFunctionalityActionsListener = new PluginRecordinFunctionalityActionsListener();

        public event ManagedPluginStateChanged OnManagedPluginStateChanged;

        public MultiPluginsModel MultiPlugins { get; private set; }
        public MultiPluginsFootersViewModel MultiPluginsFooters { get; private set; }
        public MultiPluginsProfilesWatcher ProfilesWatcher { get; private set; }
        public MultiPluginsActivePluginWatcherViewModel ActivePluginWatcher { get; private set; }
        public RecordingFunctionality.RecordingFunctionalityViewModel RecordingFunctionalityWatcher { get; private set; }
        public bool IsInitialized { get; private set; }
        public bool IsUpdated { get; private set; } = true;
        /// <summary>
        /// Maps plugin name to IsConnected. Update overwrites entries by name, but this class never
        /// removes a name.
        /// </summary>
        public Dictionary<string, bool> PluginsConnectionSummary { get; private set; } = new Dictionary<string, bool>();

        /// <summary>
        /// Footers and the active-plugin watcher get the same MultiPlugins instance, so the lists
        /// that Update assigns on it are the ones they see.
        /// </summary>
        public MultiPluginsViewModel()
        {
            MultiPlugins = new MultiPluginsModel();
            MultiPluginsFooters = new MultiPluginsFootersViewModel(MultiPlugins);
            ActivePluginWatcher = new MultiPluginsActivePluginWatcherViewModel(MultiPlugins);
            ProfilesWatcher = new MultiPluginsProfilesWatcher();
            RecordingFunctionalityWatcher = new RecordingFunctionality.RecordingFunctionalityViewModel(recordinFunctionalityActionsListener);
        }

        /// <summary>
        /// Must run before InitializeMultiPlugins can do anything, since that method reads the
        /// plugin lists from this bridge.
        /// </summary>
        public void SetBusinessLogicBridge(PluginsBusinessLogicBridge businessLogicBridge)
        {
            this.businessLogicBridge = businessLogicBridge;
            InitializeMultiPlugins();
            SiteHintsStorage.Instance.SiteHintDataLoaded += OnSiteHintDataLoaded;
        }

        private void OnSiteHintDataLoaded(object? sender, bool e)
        {
            UpdateEncodingSettings();
        }

        public void SetPluginsStateNotifier(PluginsStateNotifier pluginsStateNotifier)
        {
            this.pluginsStateNotifier = pluginsStateNotifier;
        }

        /// <summary>
        /// The body runs once. IsInitialized turns true only after GetAllPluginsList returns a
        /// list, so a null result leaves the model empty and a later call tries again. A null local
        /// list still marks the model initialized, but no listeners or speed setup are added.
        /// Update and UpdateEncodingSettings are called after the flag is set because both return
        /// early while it is false.
        /// </summary>
        public void InitializeMultiPlugins()
        {
            if (!IsInitialized)
            {
                List<IPluginManaged> allPluginsList = businessLogicBridge.GetAllPluginsList();
                if (allPluginsList != null)
                {
                    SetPluginsDataToProfileManager(allPluginsList);
                    MultiPlugins.AllPlugins = allPluginsList;
                    InitContentRetrievingModes(allPluginsList);
                    List<ILocalPlayerPluginManaged>? localPluginsList = businessLogicBridge.GetLocalPluginsList();
                    if (localPluginsList != null)
                    {
                        MultiPlugins.AllLocalPlugins = localPluginsList;
                        InitPluginsSpeed();
                        AddListeners(MultiPlugins.AllLocalPlugins);
                        ProfilesWatcher.Activate();
                    }
                    IsInitialized = true;
                    Update();
                    UpdateEncodingSettings();

                    // Encoding profile for particular plugins asked here because that set up of source should be already done
                    EncodingProfileManagersHolder.Instance.CaptureProfileManager.NewSettingsApplied += OnNewEncodingSettingsApplied;
                }
            }
        }

        private void SetPluginsDataToProfileManager(List<IPluginManaged> plugins)
        {
            Dictionary<string, string> pluginsData = new Dictionary<string, string>();
            foreach (var plugin in plugins)
            {
                // TryAdd keeps the first plugin's source key when two plugins share a name.
                pluginsData.TryAdd(plugin.PluginName, plugin.AssociatedSourceKey);
            }
            EncodingProfileManagersHolder.Instance.CaptureProfileManager.SetPluginsData(pluginsData);
        }

        private void OnNewEncodingSettingsApplied(object? sender, EventArgs e)
        {
            UpdateEncodingSettings();
        }

        /// <summary>
        /// Does nothing until the model is initialized and the audio part of the site hints is
        /// loaded. Because it is called from both the site hint event and the new-settings event,
        /// whichever condition is met last applies the settings. For each local plugin with a
        /// source key, it stores the encoding association, derives a recording quality profile and
        /// saves the plugin config.
        /// </summary>
        private void UpdateEncodingSettings()
        {
            if (IsInitialized && SiteHintsStorage.Instance.IsAudioPartLoaded)
            {
                foreach (var plugin in MultiPlugins.AllLocalPlugins)
                {
                    if (!string.IsNullOrEmpty(plugin.AssociatedSourceKey))
                    {
                        var manager = EncodingProfileManagersHolder.Instance.CaptureProfileManager;
                        var association = manager.GetEncodingProfileSettings(SolneTor.SourceType.Protocol, plugin.AssociatedSourceKey, null, null);
                        plugin.EncodingSettings = association;
                        bool isLossless = false;
                        // Fallback quality is 44100 Hz, 16 bits and 256 bitrate, not lossless. It
                        // is used when no profile is found, for example when an auto association's
                        // GetMaxAllowedProfile returns null or the chosen profile is not a
                        // Profile.
                        int sampleRate = 44100;
                        int bitDepth = 16;
                        int bitRate = 256;
                        // Auto associations take the highest profile allowed for the source.
                        // Otherwise the explicitly chosen profile is used.
                        var profile = association.IsAuto ? manager.GetMaxAllowedProfile(plugin.AssociatedSourceKey) : association.Profile as Profile;
                        if (profile != null)
                        {
                            var src = profile.EncodingProfileSettings;
                            isLossless = src.IsLossless;
                            sampleRate = src.EncodingProfileSampleRate;
                            bitDepth = src.EncodingProfileAudioBitsPerSample;
                            bitRate = src.EncodingProfileAudioBitRate;
                        }
                        var profileToApply = new TormeraRecordingQualityProfile(isLossless, sampleRate, bitDepth, bitRate);
                        // Setting bitrate causes overhead when the player start closing,
                        // so added checks and apply the settings only if really changed
                        var currentQuality = plugin.RecordingQualityProfile;
                        // Lossless is compared too, so a change that only flips IsLossless is
                        // applied here.
                        if (currentQuality == null
                            || (currentQuality.IsLossless != profileToApply.IsLossless)
                            || (currentQuality.SampleRate != profileToApply.SampleRate)
                            || (currentQuality.BitsPerSample != profileToApply.BitsPerSample)
                            || (currentQuality.BitRate != profileToApply.BitRate)
                        )
                        {
                            plugin.RecordingQualityProfile = profileToApply;
                        }
                        // Config is saved for every plugin with a source key, even when the
                        // quality profile was left unchanged.
                        businessLogicBridge.SavePluginConfig(plugin.GetPluginId());
                    }
                }
            }
        }

        private void AddListeners(List<ILocalPlayerPluginManaged> pluginsList)
        {
            // Null or empty lists attach nothing.
            if (pluginsList != null && pluginsList.Count > 0)
            {
                foreach (var plugin in pluginsList)
                {
                    SetListenerToPlugin(plugin);
                }
            }
        }

        private void RemoveListeners(List<ILocalPlayerPluginManaged> pluginsList)
        {
            if (pluginsList != null && pluginsList.Count > 0)
            {
                foreach (var plugin in pluginsList)
                {
                    RemoveListenerFromPlugin(plugin);
                }
            }
        }

        private void SetListenerToPlugin(ILocalPlayerPluginManaged plugin)
        {
            // Any exception from creating or attaching the listener is swallowed. A plugin that
            // fails here reports no state changes to this view model.
            try
            {
                LocalPlayerPluginStateListener localPlayerPluginStateListener = new LocalPlayerPluginStateListener(plugin.GetName(), plugin.GetPluginId());
                localPlayerPluginStateListener.OnPluginStateChanged += Listener_OnPluginStateChanged;
                plugin.SetListener((ILocalPlayerPluginStateListener)localPlayerPluginStateListener);
            }
            catch (Exception)
            {
            }
        }

        private void RemoveListenerFromPlugin(ILocalPlayerPluginManaged plugin)
        {
            try
            {
                plugin.RemoveListener();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Listener callbacks run on the UI thread through UIDispatcher.Invoke. Subscribers and the
        /// notifier hear about every state, including added and removed. For the other states
        /// Update also runs, so the notifier is called a second time from there.
        /// </summary>
        private void Listener_OnPluginStateChanged(EnumPluginState state, string pluginName, uint pluginId)
        {
            UIDispatcher.Invoke(() =>
            {
                OnManagedPluginStateChanged?.Invoke(state, pluginName, pluginId);
                pluginsStateNotifier?.NotifySomePluginChangedState();
                if (state == EnumPluginState.PLUGIN_STATE_ADDED || state == EnumPluginState.PLUGIN_STATE_REMOVED)
                {
                    // This state do not reflect the plugin loading/unloading and we do not need to update upon it
                    // Also removing the archive from plugin produce misordered state messaging
                    // It will be handled in source actions listener, to update the sources once after all unloading passed
                    return;
                }
                Update();
            });
        }

        private void InitPluginsSpeed()
        {
            foreach (ILocalPlayerPluginManaged plugin in MultiPlugins.AllLocalPlugins)
            {
                List<RecordingSpeed> pluginSpeeds = plugin.GetRecordingSpeeds();
                // A plugin that lists no default speed keeps its speed.
                RecordingSpeed defSpeed = pluginSpeeds.FirstOrDefault(s => s.IsDefault);
                // The default speed replaces the current one when no speed is set, when the set
                // speed is not listed, or when the recommended flag is on but the speed differs
                // from the default. Example: listed speeds are 1 and 4, with 4 as default, and the
                // saved speed is 2. Since 2 is not listed, the plugin is set to 4 and saved.
                if (defSpeed != null && (plugin.RecordingSpeed == null || !pluginSpeeds.Any(p => p.Speed.Equals(plugin.RecordingSpeed.Speed)) || (plugin.IsRecommendedSpeedSelected && !plugin.RecordingSpeed.Speed.Equals(defSpeed.Speed))))
                {
                    plugin.RecordingSpeed = defSpeed;
                    // Always true here, since defSpeed was picked by IsDefault.
                    plugin.IsRecommendedSpeedSelected = defSpeed.IsDefault;
                    businessLogicBridge.SavePluginConfig(plugin.GetPluginId());
                }

                // Warning lists are filled for every local plugin, whether or not its speed
                // changed.
                CollectInformationAboutSpeedLimits(plugin);
                CollectInformationAboutDragAndDropLimits(plugin);
            }
        }

        private void InitContentRetrievingModes(List<IPluginManaged> pluginsList)
        {
            if (pluginsList.Any())
            {
                foreach (var plugin in pluginsList)
                {
                    var contentRetrievingModes = plugin.ContentRetrievingModes;
                    // Only plugins offering at least one mode are tracked and given the
                    // recording-mode listener.
                    if (contentRetrievingModes != null && contentRetrievingModes.Count > 0)
                    {
                        MultiPlugins.AllPluginsWithDifferentContentRetrievingModes.Add(plugin);
                        var selectedMode = plugin.ContentRetrievingModes.FirstOrDefault(m => string.Equals(plugin.ContentRetrievingModeId, m.Id));
                        string? selectedModeId;
                        // A stored mode id is kept only if it matches a listed mode. Otherwise the
                        // first mode flagged as default is taken.
                        if (string.IsNullOrEmpty(plugin.ContentRetrievingModeId) || selectedMode == null)
                        {
                            var defaultMode = plugin.ContentRetrievingModes.FirstOrDefault(m => m.IsDefault);
                            if (defaultMode != null)
                            {
                                selectedMode = defaultMode;
                            }
                        }
                        selectedModeId = selectedMode?.Id ?? string.Empty;
                        // If there is neither a matching mode nor a default mode, the stored id is
                        // left as is and nothing is saved. When one exists, the config is saved
                        // even if the id did not change.
                        if (!string.IsNullOrEmpty(selectedModeId))
                        {
                            plugin.ContentRetrievingModeId = selectedModeId;
                            businessLogicBridge.SavePluginConfig(plugin.GetPluginId());
                        }
                        plugin.SetRecordingModeActionsListener(recordinFunctionalityActionsListener);
                    }
                }
            }
        }

        private void CollectInformationAboutSpeedLimits(ILocalPlayerPluginManaged plugin)
        {
            if (MultiPluginsHelper.PluginHasSpeedLimitWarnings(plugin))
            {
                MultiPlugins.AllLocalPluginsWithSpeedLimitation.Add(plugin);
            }
        }

        private void CollectInformationAboutDragAndDropLimits(ILocalPlayerPluginManaged plugin)
        {
            if (MultiPluginsHelper.PluginHasDragAndDropWarnings(plugin))
            {
                MultiPlugins.AllLocalPluginsWithDragAndDropLimitation.Add(plugin);
            }
        }

        public void Update()
        {
            if (IsInitialized) // Updating only when Multi-Plugins are initialized
            {
                // The lists are recomputed first, so the footers, the summary and the
                // active-plugin search all run on current data.
                AnalizeChangesInLocalPlugins();
                MultiPluginsFooters.UpdateStates();
                FillPluginsConnectionSummary();
                ActivePluginWatcher.Refind();

                // IsUpdated keeps its value of true. Update only raises its change notification,
                // together with the one for PluginsConnectionSummary.
                Notify("IsUpdated");
                Notify("PluginsConnectionSummary");
                pluginsStateNotifier?.NotifySomePluginChangedState();
            }
        }

        private void AnalizeChangesInLocalPlugins()
        {
            MultiPlugins.ActivatedLocalPlugins = MultiPlugins.AllLocalPlugins.Where(p => p.IsSelectedForSearch).ToList();
            // The connected and disconnected lists split AllLocalPlugins by GetCurrentState, so
            // each plugin lands in exactly one of them.
            MultiPlugins.ConnectedLocalPlugins = MultiPlugins.AllLocalPlugins.Where(p => p.GetCurrentState() == EnumPluginState.PLUGIN_STATE_CONNECTED).ToList();
            MultiPlugins.DisconnectedLocalPlugins = MultiPlugins.AllLocalPlugins.Where(p => p.GetCurrentState() != EnumPluginState.PLUGIN_STATE_CONNECTED).ToList();
            MultiPlugins.HasActivatedPlugins = MultiPlugins.ActivatedLocalPlugins.Count > 0;
        }

        private void FillPluginsConnectionSummary()
        {
            // Uses IsConnected, whereas the lists in AnalizeChangesInLocalPlugins use
            // GetCurrentState.
            foreach (var plugin in MultiPlugins.AllLocalPlugins)
            {
                PluginsConnectionSummary[plugin.PluginName] = plugin.IsConnected;
            }
        }

        /// <summary>
        /// Before the first Update fills the summary, every name reports true.
        /// </summary>
        public bool IsPluginConnected(string pluginName)
        {
            if (!PluginsConnectionSummary.TryGetValue(pluginName, out var connected)) // If plugin is not found in the data we assume that it is connected 
                return true;
            return connected;
        }

        public ILocalPlayerPluginManaged? GetPluginWithSpeedLimitsByName(string? pluginName)
        {
            if (!string.IsNullOrEmpty(pluginName))
            {
                foreach (var plugin in MultiPlugins.AllLocalPluginsWithSpeedLimitation)
                {
                    // Exact, case-sensitive match. The first plugin with that name in the
                    // speed-limitation list is returned.
                    if (pluginName.Equals(plugin.PluginName))
                    {
                        return plugin as ILocalPlayerPluginManaged;
                    }
                }
            }
            return null;
        }

        public void SetDefaultHighSpeedRecording(string pluginName)
        {
            // Every local plugin with that name is updated. If none lists a speed flagged for
            // high-speed recording, nothing changes.
            foreach (ILocalPlayerPluginManaged plugin in MultiPlugins.AllLocalPlugins)
            {
                if (string.Equals(pluginName, plugin.PluginName))
                {
                    SetRecordingSpeed(plugin, plugin.GetRecordingSpeeds().FirstOrDefault(s => s.IsDefaultForHighSpeedRecording));
                }
            }
        }

        public void SetNormalSpeedRecording(string pluginName)
        {
            foreach (ILocalPlayerPluginManaged plugin in MultiPlugins.AllLocalPlugins)
            {
                if (string.Equals(pluginName, plugin.PluginName))
                {
                    // Normal speed is the listed speed equal to 1. A plugin without it keeps its
                    // current speed.
                    SetRecordingSpeed(plugin, plugin.GetRecordingSpeeds().FirstOrDefault(s => s.Speed == 1));
                }
            }
        }

        private void SetRecordingSpeed(ILocalPlayerPluginManaged plugin, RecordingSpeed recordingSpeed)
        {
            if (recordingSpeed != null)
            {
                plugin.RecordingSpeed = recordingSpeed;
                // The recommended flag follows the chosen speed's IsDefault. Picking a non-default
                // speed clears it, and InitPluginsSpeed then keeps that speed as long as it stays
                // listed.
                plugin.IsRecommendedSpeedSelected = recordingSpeed.IsDefault;
                businessLogicBridge.SavePluginConfig(plugin.GetPluginId());
                // Update runs only when a speed was actually set.
                Update();
            }
        }


        public void ExecutePluginsCommand(string pluginName, PluginExecuteCommandType commandType, string paramId)
        {
            // Check parameters
            if (string.IsNullOrEmpty(pluginName) || string.IsNullOrEmpty(paramId))
            {
                return;
            }
            // Searches the full plugin list by GetName, not only the local player plugins.
            var plugin = MultiPlugins.AllPlugins.FirstOrDefault(p => string.Equals(p.GetName(), pluginName));
            if (plugin == null)
            {
                return;
            }
            // choose command
            string command;
            if (commandType == PluginExecuteCommandType.ShowBrowser)
            {
                command = "ShowBrowser";
            }
            else if (commandType == PluginExecuteCommandType.HideBrowser)
            {
                command = "HideBrowser";
            }
            else
            {
                // Command types other than ShowBrowser and HideBrowser send nothing and consume no
                // command id.
                return;
            }
            // Send command to plugin
            string encodedParamId = JsonEncodedText.Encode(paramId).ToString();
            // Example with paramId x as the first command of this instance: {"Arguments":{
            // "Id":"x"},"Command":"ShowBrowser","CommandId":"1"}.
            string commandText = $"{{\"Arguments\":{{ \"Id\":\"{encodedParamId}\"}},\"Command\":\"{command}\",\"CommandId\":\"{GetCommandId()}\"}}";
            plugin.ExecuteCommand(EnumPluginFunctionality.PLUGIN_FUNC_COMMAND, commandText);
        }

        private int GetCommandId()
        {
            // Pre-increment means ids start at 1, and each sent command gets the next number.
            this.nextCommandId++;
            return this.nextCommandId;
        }
    }
}
