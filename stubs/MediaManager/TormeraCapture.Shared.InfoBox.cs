// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.InfoBox
{
    public partial class InfoBoxController
    {

        public void ApplySelectedSettings()
        {
        }
        public void SetLinkedWindow(BelsaTra.RSControls.WPFDialog arg1)
        {
        }

        public Capture.InfoBoxType Type { get; set; }
    }

    public partial class InfoBoxDataController
    {
        public bool IsInfoBoxDataExpanded { get; set; }

        public void SetInfoBoxDataVisibiliti(bool arg1)
        {
        }
    }

    public partial class InfoBoxInputSettings
    {

        public InfoBoxInputSettings(Capture.InfoBoxType infoBoxType_Plugins, Capture.InfoBoxMode infoBoxMode_PluginRecord)
        {
        }
        public InfoBoxInputSettings()
        {
        }
    }

    public partial class InfoBoxLauncher
    {
        public static bool CreateAndLaunchPluginInfoBox(TormeraCapture.Shared.InfoBox.InfoBoxInputSettings arg1, out object value)
        {
            value = default;
            return default;
        }
    }
}
