/*
 * Refreshes the multi-plugins view model each time the encoding profile selection changes, once
 * Activate has subscribed it.
 */
using ConversionSettings;
using TormeraComponents;
using EncodingProfiles;

namespace CytaRo.Plugins.ViewModel
{
    public class MultiPluginsProfilesWatcher
    {
        public MultiPluginsProfilesWatcher()
        {

        }

        /// <summary>
        /// Each call adds another handler, so calling it twice triggers two updates per change.
        /// </summary>
        public void Activate()
        {
            EncodingProfilesDataModel.Instance.OnEncodingProfileSelectionChanged += EncodingProfiles_OnEncodingProfileSelectionChanged;
        }

        void EncodingProfiles_OnEncodingProfileSelectionChanged(Profile selectedProfile)
        {
            PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.Update();
        }
    }
}
