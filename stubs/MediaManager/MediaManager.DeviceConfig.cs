// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.DeviceConfig
{
    public partial class ConfigRuleVm : System.Windows.Controls.Control
    {

        public void OnOk()
        {
        }

        public global::MediaManager.Reorganize.Rule SelectedRule { get; set; }
        public global::MediaManager.Reorganize.RuleCollection RuleCollection { get; set; } = global::MediaManager.Reorganize.RuleCollection.Instance;
    }

    public partial class DeviceConfigVm
    {

        public object PrimaryDevice { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<global::MediaManager.ViewModel.DeviceVm> VisibleDevices { get; set; } = new System.Collections.ObjectModel.ObservableCollection<global::MediaManager.ViewModel.DeviceVm>();

        public bool IsCopyMode { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<global::MediaManager.ViewModel.DeviceVm> AllDevices { get; set; } = new System.Collections.ObjectModel.ObservableCollection<global::MediaManager.ViewModel.DeviceVm>();
    }

    public partial class DeviceEditorVm
    {

        public bool IsNewDevice { get; set; }

        public MediaManager.DeviceConfig.VideoRules VideoRules { get; set; } = new MediaManager.DeviceConfig.VideoRules();

        public MediaManager.DeviceConfig.AudioRules AudioRules { get; set; } = new MediaManager.DeviceConfig.AudioRules();

        public global::MediaManager.Model.Device Device { get; set; }


        public void NotifyIsValid()
        {
        }

        public MediaManager.DeviceConfig.Login Login { get; set; } = new MediaManager.DeviceConfig.Login();

        public object BackCommand { get; set; }
        public object OkCommand { get; set; }

        public void AddMediaFolder(object arg1)
        {
        }

        public MediaManager.DeviceConfig.DeviceEditorVm.States CurrentState { get; set; }

        public enum States
        {
            None,
            UsbCloud,
            PhoneCloud,
            DeviceSettings,
            LoginSettings,
        }

        public MediaManager.UsbDevicesView UsbDevicesView { get; set; } = new MediaManager.UsbDevicesView();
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
        int NrOfColors { get; }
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



    public partial class DeviceInfo5
    {
        public MediaManager.Model.Device Device { get; set; }
    }





    public partial class Login
    {
        public System.Security.SecureString Password { get; set; }

        public MediaManager.DeviceConfig.DeviceEditorVm.States NextState { get; set; }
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
