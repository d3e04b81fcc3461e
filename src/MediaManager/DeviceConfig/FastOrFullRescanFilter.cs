using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// This class is responsible for suppression of not applicable<br/>
    /// <see cref="DeviceVm"/>s in <see cref="BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem"/><br/>
    /// of the fast or full rescan button in<br/>
    /// <see cref="FileManagerWindow"/>.
    /// </summary>
    public class FastOrFullRescanFilter : ItemFilter<DeviceVm>
    {
        /// <summary>
        /// Shared stateless instance; the filter holds no per-use state, so one object serves every
        /// menu.
        /// </summary>
        public static FastOrFullRescanFilter Instance { get; } = new FastOrFullRescanFilter();

        protected override bool PassItem(DeviceVm device)
        {
            // Offline devices are rejected before the type check, so their type never matters.
            if (!device.IsOnline)
            {
                return false;   // no command menu item for offline devices
            }

            DeviceTypes type = device.Type;
            // iPod and iPhone devices are never offered the fast or full rescan command, even when
            // online.
            if (type == DeviceTypes.iPod || type == DeviceTypes.iPhone)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// This class is responsible for showing the 'options' button in the file manager window
    /// </summary>
    public class DeviceOptionsFilter : ItemFilter<DeviceVm>
    {
        /// <summary>
        /// Shared stateless instance, like the rescan filter.
        /// </summary>
        public static DeviceOptionsFilter Instance { get; } = new DeviceOptionsFilter();

        protected override bool PassItem(DeviceVm device)
        {
            // The options entry is shown only for devices that allow editing.
            return device.CanEditDevice;
        }
    }
}
