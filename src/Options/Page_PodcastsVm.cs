/*
 * View model for the podcast options page that wraps two config flags as resettable values and
 * fills two plugin lists, speech-to-text and VAD, from the shared plugin manager. The constructor
 * starts Init without awaiting it, so the lists fill in later. Init first selects the plugins
 * whose ids match the stored config, then subscribes to selection changes, so that initial
 * selection writes nothing back. Each later change stores the chosen plugin id, or an empty string
 * when nothing is selected.
 */
using System;
using System.Linq;
using BelsaTra;
using RSLogger;
using ManagedInterfaces;
using TormeraComponents;
using GalaSoft.MvvmLight;
using ImproveFiles;
using MediaManager;
using ImproveFiles.AI;
using BelsaTra.Utils;

namespace CytaRo.Options
{
    public class Page_PodcastsVm : PageBaseVm
    {
        public ResettableValue<bool> UseLyricsImproverForPodcasts { get; private set; }
        public ResettableValue<bool> UseVad { get; private set; }

        public PluginCollection Plugins { get; } = new PluginCollection();
        public PluginCollection VadPlugins { get; } = new PluginCollection();

        public Page_PodcastsVm()
        {
            Init();
        }

        public override void OnLoadSettings()
        {
            UseLyricsImproverForPodcasts = new ResettableValue<bool>(ManagedConfig.PodcastConfig.Instance.ExtractSubtitles, false, (b) => ManagedConfig.PodcastConfig.Instance.ExtractSubtitles = b);
            UseVad = new ResettableValue<bool>(ManagedConfig.MediaImprovementConfig.Instance.PodcastUseVad, true, (b) => ManagedConfig.MediaImprovementConfig.Instance.PodcastUseVad = b);
        }

        private void OnSelectedModelChanged()
        {
            ManagedConfig.MediaImprovementConfig.Instance.PodcastSpeechToTextPluginId = Plugins.Selected?.Id ?? "";
        }

        private void OnSelectedVadPluginChanged()
        {
            ManagedConfig.MediaImprovementConfig.Instance.PodcastVadPluginId = VadPlugins.Selected?.Id ?? "";
        }

        private async void Init()
        {
            try
            {
                PluginManagerWrapper pluginManager = PluginManagerWrapper.Instance;
                // The plugin lists are read only after this initialization completes.
                await pluginManager.InitializeAsync();

                Plugins.SetAll(pluginManager.Plugins.Where(p => p.Type == PluginVm.PluginType.speechToTextSentences));
                VadPlugins.SetAll(pluginManager.Plugins.Where(p => p.Type == PluginVm.PluginType.Vad));

                // FirstOrDefault gives null when no loaded plugin has the stored id, which leaves
                // nothing selected.
                Plugins.Selected = Plugins.FirstOrDefault(p => p.Id == ManagedConfig.MediaImprovementConfig.Instance.PodcastSpeechToTextPluginId);
                VadPlugins.Selected = VadPlugins.FirstOrDefault(p => p.Id == ManagedConfig.MediaImprovementConfig.Instance.PodcastVadPluginId);
                
                PropertyChangedHelper.IfPropertyChanged(Plugins, OnSelectedModelChanged, nameof(Plugins.Selected));
                // nameof yields just "Selected", so naming it through Plugins still matches the
                // Selected property of VadPlugins.
                PropertyChangedHelper.IfPropertyChanged(VadPlugins, OnSelectedVadPluginChanged, nameof(Plugins.Selected));
            }
            catch (Exception ex)
            {
                // Because Init is async void, errors are logged here instead of reaching the
                // constructor.
                RSLogManager.DefaultLogger.ErrorExt(ex);
            }
        }
    }
}
