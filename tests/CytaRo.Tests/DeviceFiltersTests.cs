/*
 * Checks two device menu filters, each used through its shared Instance. Rescan is offered only
 * for online devices whose type is neither of the two excluded types. Login is offered only when
 * the device reports NotLoggedOn and its plugin has a login.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using CytaRo.MediaManager.DeviceConfig;
using MediaManager.Model;
using MediaManager.ViewModel;
using Xunit;

namespace CytaRo.Tests
{
    public class DeviceFiltersTests
    {
        /// <summary>
        /// Casts to IItemFilter so each filter runs through the interface the menu calls.
        /// </summary>
        private static bool Pass(ItemFilter<DeviceVm> filter, DeviceVm device) => ((IItemFilter)filter).PassItem(device);

        [Fact]
        public void RescanIsOfferedOnlyForOnlineDevicesThatAreNoIPodOrIPhone()
        {
            // One condition changes per assert: the offline USB device and the online excluded
            // types all fail.
            Assert.True(Pass(FastOrFullRescanFilter.Instance, new DeviceVm { IsOnline = true, Type = DeviceTypes.USB_Device }));
            Assert.False(Pass(FastOrFullRescanFilter.Instance, new DeviceVm { IsOnline = false, Type = DeviceTypes.USB_Device }));
            Assert.False(Pass(FastOrFullRescanFilter.Instance, new DeviceVm { IsOnline = true, Type = DeviceTypes.iPod }));
            Assert.False(Pass(FastOrFullRescanFilter.Instance, new DeviceVm { IsOnline = true, Type = DeviceTypes.iPhone }));
        }

        [Fact]
        public void LoginIsOfferedOnlyForALoggedOffPluginDeviceWithLogin()
        {
            // Builds the device with a physical plugin IO whose plugin info carries HasLogin.
            DeviceVm Device(DeviceVm.ConnectionErrors error, bool hasLogin) => new DeviceVm
            {
                ConnectionError = error,
                Device = new Device { IO = new global::MediaManager.IO.PhysicalPluginDeviceIO { MoPlugin = new global::MediaManager.IO.MoPluginInfo { HasLogin = hasLogin } } },
            };

            Assert.True(Pass(LoginDeviceFilter.Instance, Device(DeviceVm.ConnectionErrors.NotLoggedOn, true)));
            Assert.False(Pass(LoginDeviceFilter.Instance, Device(DeviceVm.ConnectionErrors.None, true)));
            Assert.False(Pass(LoginDeviceFilter.Instance, Device(DeviceVm.ConnectionErrors.NotLoggedOn, false)));
            // A device with no IO set must fail, even though it is not logged on.
            Assert.False(Pass(LoginDeviceFilter.Instance, new DeviceVm { ConnectionError = DeviceVm.ConnectionErrors.NotLoggedOn, Device = new Device() }));
        }
    }
}
