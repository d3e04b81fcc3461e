/*
 * Controls where command-menu overlays appear on track rows. CanShowInCollectionConverter yields
 * false on a TV recorder and for the music and Mae tab view models.
 * CommandMenuTracks_PropertiesSelector hides the overlay in inline edit mode or while its
 * container's visual child is not under the mouse, then defers to the base.
 * MoCmfPropertiesSelector adds top alignment and a centering top margin for track items.
 */
using System;
using System.Windows;
using System.Windows.Media;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo.MediaManager;

public class CanShowInCollectionConverter : System.Windows.Data.IValueConverter
{
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (TormeraComponents.TormeraInfo.Instance.IsTormeraTVRecorder)
        {
            return false;
        }

        // True for any other value, including null.
        return !(value is global::MediaManager.TabMusic.MusicTabVm) && !(value is global::MediaManager.TabMae.MaeTabVm);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
    #endregion
}

public class CommandMenuTracks_PropertiesSelector : CmfPropertiesSelector
{
    public override bool? IsVisible(object item, DependencyObject container)
    {
        // A null container or one in inline edit mode never shows the overlay.
        if (container == null || InlineEditorHelper.GetIsInlineEditMode(container))
        {
            return false;
        }

        // The hover test applies only when a FrameworkElement child is found; otherwise the base
        // decides alone.
        var border = GUIUtils.FindVisualChild<DependencyObject>(container) as FrameworkElement;
        if (border != null && !border.IsMouseOver)
        {
            return false;
        }

        return base.IsVisible(item, container);
    }
}

public class MoCmfPropertiesSelector : CommandMenuTracks_PropertiesSelector
{
    public override VerticalAlignment? GetVerticalAlignment(object item, DependencyObject container)
    {
        // Null leaves the alignment to the base behaviour for non-track items.
        if (!(item is MediaTrack) && !(item is global::MediaManager.TabMusic.OverviewTrackItem_MusicTab))
        {
            return null;
        }

        return VerticalAlignment.Top;
    }

    public override Thickness? GetMargin(object item, DependencyObject container)
    {
        if (item is MediaTrack || item is global::MediaManager.TabMusic.OverviewTrackItem_MusicTab)
        {
            // Only a container with exactly one visual child is measured.
            if (VisualTreeHelper.GetChildrenCount(container) == 1)
            {
                var element = VisualTreeHelper.GetChild(container, 0) as FrameworkElement;
                if (element != null)
                {
                    // Looked up once and cached in a static shared by all instances.
                    overlayHeight ??= GUIUtils.GetResource<double>("Double_CommandMenu_Overlay_Height");
                    // Centers the overlay: a 60-unit row with a 20-unit overlay gives a top margin
                    // of (60 − 20) / 2 = 20; a row shorter than the overlay gives a negative
                    // margin.
                    return new Thickness(0, (element.ActualHeight - overlayHeight.Value) / 2, 0, 0);
                }
            }
        }

        return null;
    }

    private static double? overlayHeight;
}
