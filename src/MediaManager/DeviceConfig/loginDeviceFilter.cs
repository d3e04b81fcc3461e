/*
 * Passes only devices whose connection failed with NotLoggedOn and whose IO is a
 * PhysicalPluginDeviceIO with a plugin reporting HasLogin. Any other IO type, or a missing plugin,
 * fails the filter.
 */
namespace CytaRo.MediaManager.DeviceConfig;

public class LoginDeviceFilter : BelsaTra.RSControls.CommandMenuFramework.ItemFilter<global::MediaManager.ViewModel.DeviceVm>
{
    public static LoginDeviceFilter Instance { get; } = new LoginDeviceFilter();

    protected override bool PassItem(global::MediaManager.ViewModel.DeviceVm device)
    {
        return device.ConnectionError == global::MediaManager.ViewModel.DeviceVm.ConnectionErrors.NotLoggedOn && (device.Device.IO as global::MediaManager.IO.PhysicalPluginDeviceIO)?.MoPlugin?.HasLogin == true;
    }
}
