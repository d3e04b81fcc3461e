// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Plugins.InfoBox
{
    public partial class PluginInfoBoxController : TormeraCapture.Shared.InfoBox.InfoBoxController
    {

        public TormeraCapture.Plugins.InfoBox.PluginsInfo Plugins { get; set; }

        public TormeraCapture.Plugins.InfoBox.PluginInfoBoxOptions PluginInfoBoxOptions { get; set; }

        public bool IsInfoBoxVisible { get; set; }
        public void ChangeRecordingOption()
        {
        }

        public Capture.InfoBoxMode Mode { get; set; }
    }

    public partial class PluginInfoBoxOptions
    {
        public bool IsNormalSpeedOptionSelected { get; set; }
    }

    public partial class PluginsInfo
    {

        public System.Collections.Generic.IEnumerator<TormeraCapture.Plugins.InfoBox.PluginsInfoItem> GetEnumerator()
        {
            yield break;
        }
        public ManagedInterfaces.IPluginManaged First()
        {
            return default;
        }
    }


    public partial class PluginsInfoItem
    {
        public uint GetPluginId()
        {
            return default;
        }
    }


}
