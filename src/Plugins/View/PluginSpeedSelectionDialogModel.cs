/*
 * Holds the state a speed selection dialog binds to: the plugin, its recording speeds, whether the
 * recommended speed is selected, the recommended speed value and the chosen speed. Everything
 * except the chosen speed is read from the plugin once, at construction, and every property is
 * written through SetAndNotify.
 */
using ManagedInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.Plugins.View {
    public class PluginSpeedSelectionDialogModel : BindableObject {
        private int recommendedSpeedValue = default;

        private ILocalPlayerPluginManaged plugin;

        private List<Capture.RecordingSpeed> recordingSpeeds = new List<Capture.RecordingSpeed>();
        private bool isRecommendedSpeedSelected;
        private Capture.RecordingSpeed selectedRecordingSpeed;

        /// <summary>
        /// Plugin is assigned before Init because Init reads everything from it; a null plugin
        /// makes Init throw on its first line.
        /// </summary>
        public PluginSpeedSelectionDialogModel(ILocalPlayerPluginManaged plugin) {
            Plugin = plugin;

            Init();
        }

        private void Init() {
            IsRecommendedSpeedSelected = Plugin.IsRecommendedSpeedSelected;

            RecordingSpeeds = Plugin.GetRecordingSpeeds();

            // If no speed is flagged IsDefault, the recommended speed value is the default
            // int value.
            RecommendedSpeedValue = RecordingSpeeds.Where(s => s.IsDefault).Select(s => (int)s.Speed).FirstOrDefault();
        }

        public int RecommendedSpeedValue {
            get {
                return recommendedSpeedValue;
            }
            set {
                SetAndNotify(ref recommendedSpeedValue, value);
            }
        }

        public ILocalPlayerPluginManaged Plugin {
            get {
                return plugin;
            }
            set {
                SetAndNotify(ref plugin, value);
            }
        }

        public bool IsRecommendedSpeedSelected {
            get {
                return isRecommendedSpeedSelected;
            }
            set {
                SetAndNotify(ref isRecommendedSpeedSelected, value);
            }
        }

        public List<Capture.RecordingSpeed> RecordingSpeeds {
            get {
                return recordingSpeeds;
            }
            set {
                SetAndNotify(ref recordingSpeeds, value);
            }
        }

        /// <summary>
        /// Init does not set this, so it keeps its field default until the dialog assigns it.
        /// </summary>
        public Capture.RecordingSpeed SelectedRecordingSpeed {
            get {
                return selectedRecordingSpeed;
            }
            set {
                SetAndNotify(ref selectedRecordingSpeed, value);
            }
        }
    }
}
