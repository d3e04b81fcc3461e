/*
 * A WPF popup that opens against a target element and closes again on the next toggle. A GUIUtils
 * custom placement callback puts it either above or below that target. ToggleVisibility opens it
 * with StaysOpen set to true. Callers then use ReleaseCapture to hand mouse capture back and let
 * an outside click close it.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaktionslogik für DeviceConfigPopup.xaml
    /// </summary>
    public partial class DeviceConfigPopup : WPFPopup
    {
        public DeviceConfigPopup()
        {
            InitializeComponent();
        }

        public void ToggleVisibility(UIElement placementTarget, bool alignAbove)
        {
            if (IsOpen)
            {
                IsOpen = false;
            }
            else
            {
                Placement = System.Windows.Controls.Primitives.PlacementMode.Custom;
                PlacementTarget = placementTarget;
                // Both callbacks are removed before one is added, so repeated opens never stack
                // handlers or keep the side chosen last time.
                CustomPopupPlacementCallback -= GUIUtils.placePopupAboveTargetWithShadow;
                CustomPopupPlacementCallback -= GUIUtils.placePopupBelowTargetWithShadow;

                if (alignAbove)
                    CustomPopupPlacementCallback += GUIUtils.placePopupAboveTargetWithShadow;
                else
                    CustomPopupPlacementCallback += GUIUtils.placePopupBelowTargetWithShadow;

                // Kept open while the opening click is still being processed; ReleaseCapture later
                // turns this off.
                StaysOpen = true;

                IsOpen = true;
            }
        }

        public void Close()
        {
            IsOpen = false;
        }
        /// <summary>
        /// With StaysOpen false, WPF closes the popup when the mouse is pressed outside it, so this
        /// is called after the popup has opened.
        /// </summary>
        public void ReleaseCapture()
        {
            PlacementTarget?.ReleaseMouseCapture();
            StaysOpen = false;
        }
    }
}
