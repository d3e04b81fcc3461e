/*
 * Describes one plugin recording for data binding: plain Id, plugin name and title, plus a
 * visibility flag that notifies.
 */
using ManagedInterfaces;

namespace CytaRo.Plugins.Model
{
    public class PluginRecordingItem : BindableObject
    {
        public string? Id { get; set; }
        public string? PluginName { get; set; }
        public string? Title { get; set; }

        private bool isRecordingAppVisible;
        public bool IsRecordingAppVisible
        {
            get { return isRecordingAppVisible; }
            set
            {
                // Only this property raises change notification; the other properties do not.
                SetAndNotify(ref isRecordingAppVisible, value);
            }
        }

        public bool IsShowActiveRecordingPossible { get; set; } = true;
    }
}
