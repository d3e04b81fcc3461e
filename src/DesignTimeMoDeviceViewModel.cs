/*
 * A device model preset with sample name, icon and fill-state values, so a device panel can be
 * previewed.
 */
using MOP;

namespace CytaRo
{
  public class DesignTimeMoDeviceViewModel : MoDeviceViewModel
  {
    /// <summary>
    /// The parameterless form needed for design-time creation treats the model as the first device.
    /// </summary>
    public DesignTimeMoDeviceViewModel() : this(true)
    {
    }

    public DesignTimeMoDeviceViewModel(bool isFirstDevice) : base(isFirstDevice)
    {
      Text = "Nexus S";
      TypeDescription = "Smartphone";
      IconIndex = 4;

      IsFillStateControlVisible = true;
      FillStateControlTooltip = "100 free MBytes, 10 needed MBytes";

      HasEnoughSpace = true;
      UsedSpacePercent = 10;
      NeededSpacePercent = 20;
    }
  }
}
