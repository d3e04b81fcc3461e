/*
 * A popup holding the device choices that toggles on each call to show. When opening, it refreshes
 * its content and attaches exactly one of four custom placement callbacks. The pick depends on the
 * left/right and above/below alignment.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using BelsaTra.Utils;

namespace CytaRo
{
  public partial class DeviceConfigMenu : Popup
  {
    /// <summary>
    /// Kept in fields so the same delegates can be detached with -= before one is attached on each
    /// show.
    /// </summary>
    private CustomPopupPlacementCallback leftAbovePlacement = GUIUtils.placePopupAboveTarget;
    private CustomPopupPlacementCallback rightAbovePlacement = GUIUtils.placePopupRightAndAboveTarget;
    private CustomPopupPlacementCallback leftBelowPlacement = GUIUtils.placePopupBelowTarget;
    private CustomPopupPlacementCallback rightBelowPlacement = GUIUtils.placePopupRightAndBelowTarget;

    public DeviceConfigMenu()
    {
      InitializeComponent();
    }

    public void init(MOP.IMopBusinessLogic businessLogic)
    {
      config.init(this, businessLogic);
    }

    public void show(bool isFirstDevice, UIElement placementTarget, bool alignLeft, bool alignAbove)
    {
      // A call while the popup is open only closes it, so the same trigger toggles the menu.
      if (IsOpen)
      {
        IsOpen = false;
        return;
      }

      // If the device data cannot be loaded, the popup is not opened.
      if (config.updateDeviceConfigData(isFirstDevice) == false)
        return;

      Placement = PlacementMode.Custom;
      PlacementTarget = placementTarget;

      // All four are detached first, so repeated shows never stack placement callbacks. Detaching
      // a handler that is not attached does nothing.
      this.CustomPopupPlacementCallback -= leftAbovePlacement;
      this.CustomPopupPlacementCallback -= rightAbovePlacement;
      this.CustomPopupPlacementCallback -= leftBelowPlacement;
      this.CustomPopupPlacementCallback -= rightBelowPlacement;
      if(alignAbove)
        this.CustomPopupPlacementCallback += alignLeft ? leftAbovePlacement : rightAbovePlacement;
      else
        this.CustomPopupPlacementCallback += alignLeft ? leftBelowPlacement : rightBelowPlacement;
      // The popup stays open until releaseCapture turns this off or close is called.
      StaysOpen = true;
      IsOpen = true;
    }

    public void close()
    {
      IsOpen = false;
    }

    public void releaseCapture()
    {
      // The null check covers a popup that was never shown and so has no target.
      PlacementTarget?.ReleaseMouseCapture();
      StaysOpen = false;
    }
  }

}
