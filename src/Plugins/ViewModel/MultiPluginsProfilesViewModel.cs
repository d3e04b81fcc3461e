/*
 * For each local player plugin, derives an encoding profile equivalent to its recording quality.
 * It registers that profile's name under the plugin's source name in the encoding profiles model
 * and stores the profile on the plugin.
 */
using ConversionSettings;
using TormeraComponents;
using CytaRo.Plugins.Model;
using EncodingProfiles;
using System.Collections.Generic;

namespace CytaRo.Plugins.ViewModel
{
    public class MultiPluginsProfilesViewModel
    {
        MultiPluginsModel multiPluginsModel;

        public MultiPluginsProfilesViewModel(MultiPluginsModel multiPluginsModel)
        {
            this.multiPluginsModel = multiPluginsModel;
        }

        public void SetRedefinedProfiles()
        {
            List<ManagedInterfaces.ILocalPlayerPluginManaged> localPlugins = multiPluginsModel.AllLocalPlugins;
            // A null or empty plugin list leaves both the model and the plugins unchanged.
            if (localPlugins != null && localPlugins.Count > 0)
            {
                foreach (ManagedInterfaces.ILocalPlayerPluginManaged localPlugin in localPlugins)
                {
                    // Normalize the encoder profile from "natural" audio capabilities...
                    Profile calculatedProfile = AbstractProfileGenerator.GetEquivalentEncodingProfile(localPlugin.RecordingQualityProfile, true);

                    // When no equivalent profile is found, an empty name is still registered for
                    // the source.
                    string calculatedProfileDescription = calculatedProfile != null
                                                          ? calculatedProfile.Name
                                                          : string.Empty;

                    // Set the new encoder profile for use in Player session...
                    EncodingProfilesDataModel.Instance.SetRedefinedAudioProfileForSource(localPlugin.GetName(),
                                                                                         calculatedProfileDescription);

                    SetRedefinedProfiles(localPlugin, calculatedProfile);
                }
            }
        }

        /// <summary>
        /// Assigns only when both arguments are non-null; otherwise the plugin keeps whatever
        /// equivalent profile it had.
        /// </summary>
        public void SetRedefinedProfiles(ManagedInterfaces.ILocalPlayerPluginManaged localPlugin, Profile encodingProfile)
        {
            if (localPlugin != null && encodingProfile != null)
            {
                localPlugin.EquivalentEncodingProfile = encodingProfile;
            }
        }
    }
}
