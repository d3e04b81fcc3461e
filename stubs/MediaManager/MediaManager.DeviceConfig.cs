// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.DeviceConfig
{
    public partial class ConfigRuleVm : System.Windows.Controls.Control
    {

        public void OnOk()
        {
        }

        public MediaManager.DeviceConfig.SelectedRule SelectedRule { get; set; }
        public MediaManager.DeviceConfig.RuleCollectionInfo RuleCollection { get; set; }
    }

    public partial class DeviceConfigVm
    {

        public object PrimaryDevice { get; set; }

        public MediaManager.DeviceConfig.VisibleDevices VisibleDevices { get; set; }

        public bool IsCopyMode { get; set; }
        public MediaManager.DeviceConfig.AllDevices AllDevices { get; set; }
    }

    public partial class DeviceEditorVm
    {

        public bool IsNewDevice { get; set; }

        public MediaManager.DeviceConfig.VideoRules VideoRules { get; set; }

        public MediaManager.DeviceConfig.AudioRules AudioRules { get; set; }

        public MediaManager.DeviceConfig.DeviceInfo11 Device { get; set; }

        public MediaManager.DeviceConfig.StatesInfo States { get; set; }

        public void NotifyIsValid()
        {
        }

        public MediaManager.DeviceConfig.Login Login { get; set; }

        public object BackCommand { get; set; }
        public object OkCommand { get; set; }

        public void AddMediaFolder(object arg1)
        {
        }

        public object CurrentState { get; set; }
    }

    public enum FaIcon
    {
        Server,
        GoogleDrive,
        Dropbox,
        Usb,
        HardDrive,
        Laptop,
    }

    public partial class FaIconDefinition
    {

        public object Glyph { get; set; }
        public string FontFamilyResourceKey { get; set; }
    }

    public partial class FaIconRegistry
    {
        public static MediaManager.DeviceConfig.FaIconDefinition GetDefinition(MediaManager.DeviceConfig.FaIcon value)
        {
            return default;
        }
    }

    public partial interface IColorIndexProvider
    {

        int GetDefaultColorIndex(MediaManager.Model.Device device);
        int NrOfColors { get; set; }
    }

    public partial interface IDeviceCollectionWrapper
    {
        MediaManager.DeviceConfig.DeviceInfo5 Device { get; set; }
    }

    public partial class IconGlyph
    {

        public IconGlyph(object glyph, System.Windows.Media.FontFamily fontFamily, double arg3)
        {
        }
        public IconGlyph()
        {
        }
    }

    public enum NewDeviceType
    {
        LocalCollection,
        Usb,
        Cloud,
        Ios,
        Android,
        MediaServer,
        GoogleDrive,
        DropBox,
        USB,
        Disk,
        PC,
        TapIpodTouch,
    }

    public partial class PhysicalPluginDeviceIO
    {
        public string PluginId { get; set; }
    }

    public partial class RemovabeDeviceInfo
    {
        public RemovableDeviceTypes Type { get; set; }

        public bool IsConfigured { get; set; }
    }

    public enum RemovableDeviceTypes
    {
        Storage,
    }

    public partial class RuleCollectionInfo
    {

        public void Remove(BelsaTra.Utils.Rule rule)
        {
        }

        public MediaManager.DeviceConfig.CustomRules CustomRules { get; set; }
        public void Add(BelsaTra.Utils.Rule rule, bool arg2)
        {
        }

        public MediaManager.DeviceConfig.SelectedRule this[object name]
        {
            get { return default; }
            set { }
        }
    }


    public partial class AllDevices
    {
    }

    public partial class CustomRules
    {
    }

    public partial class SelectedRule
    {
        public object Name { get; set; }
    }

    public partial class VisibleDevices
    {
    }


    public partial class DeviceInfo5
    {
        public MediaManager.Model.Device Device { get; set; }
    }




    public partial class DeviceInfo11
    {
        public MediaManager.Model.DeviceTypes Type { get; set; }
    }

    public partial class Login
    {
        public System.Security.SecureString Password { get; set; }

        public object NextState { get; set; }
    }

    public partial class StatesInfo
    {

        public object None { get; set; }

        public object LoginSettings { get; set; }

        public object DeviceSettings { get; set; }

        public object PhoneCloud { get; set; }
        public object UsbCloud { get; set; }
    }


    public partial class AudioRules
    {
        public string BaseFolder { get; set; }
    }

    public partial class VideoRules
    {
        public string BaseFolder { get; set; }
    }

}
