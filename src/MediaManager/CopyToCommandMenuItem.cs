/*
 * Provides a menu item that copies, or downloads, its related items to a device. Setting DeviceVm
 * sets Tag, DataContext, command, header and item filter from the device, or clears them, with a
 * fallback filter, when null. Changes to IconMode or to the related items queue a refresh of the
 * header format and icon at Loaded priority. Download visuals are chosen when every related file
 * is a search result. Resources are cached in static fields shared by all instances.
 */
using System;
using System.Linq;
using TormeraComponents;
using System.Windows;
using System.Windows.Controls;
using MediaManager;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo.MediaManager;

public class CopyToCommandMenuItem : CommandMenuItem
{
    #region ctor
    public CopyToCommandMenuItem()
    {
        // Applies the no-device state at construction, so a new item starts with a blank header,
        // no command and the fallback filter.
        OnDeviceChanged();
    }
    #endregion

    #region deviceVm

    public DeviceVm DeviceVm
    {
        get { return deviceVm; }
        set
        {
            deviceVm = value;
            OnDeviceChanged();
        }
    }

    private void OnDeviceChanged()
    {
        var device = deviceVm;
        if (device != null)
        {
            Tag = device;
            DataContext = device;
            Command = MoManager.Instance.PlaylistsTabVm.Commands.GetCopyToDeviceCommand(device.Device);
            Header = device.Name;
        }
        else
        {
            Tag = null;
            DataContext = null;
            Command = null;
            Header = " ";
        }

        // The filter is reset after the command and header on every device change.
        resetItemFilter();
    }

    private void resetItemFilter()
    {
        var device = deviceVm;
        if (device != null)
        {
            ItemFilter = ItemFilters.GetCopyToDevice(device.Device);
        }
        else
        {
            // Without a device, search links are filtered out only when the TormeraInfo flag is
            // set; otherwise there is no filter.
            ItemFilter = TormeraInfo.Instance.DisableRecordSearchLinksInMM ? ItemFilters.DisableSearchLinks : null;
        }
    }

    #endregion

    #region IconModeProperty

    public IconModes IconMode
    {
        get { return (IconModes)GetValue(IconModeProperty); }
        set { SetValue(IconModeProperty, value); }
    }

    /// <summary>
    /// Values are 0, 1, 2 and 3, so Both equals Arrow | Device: HasFlag(Arrow) is true for Arrow
    /// and Both, false for Device.
    /// </summary>
    [Flags]
    public enum IconModes
    {
        None,
        Arrow,
        Device,
        Both
    }

    /// <summary>
    /// Defaults to None; every change calls UpdateIconMode.
    /// </summary>
    public static readonly DependencyProperty IconModeProperty = DependencyProperty.Register("IconMode", typeof(IconModes), typeof(CopyToCommandMenuItem), new PropertyMetadata(IconModes.None, (d, e) => ((CopyToCommandMenuItem)d).UpdateIconMode()));

    private void UpdateIconMode()
    {
        // Defers the refresh through UIDispatcher at Loaded priority rather than running it inside
        // the property change.
        UIDispatcher.BeginInvokeIfNecessary_NoLog(System.Windows.Threading.DispatcherPriority.Loaded, OnIconModeChanged);
    }

    private void OnIconModeChanged()
    {
        // With no related items nothing changes; header format and icon keep their earlier values.
        if (RelatedItems.Count == 0)
        {
            return;
        }

        // All is true on an empty sequence, so related items yielding no files also choose
        // download visuals.
        var isDownload = ItemFilters.GetFiles(RelatedItems).All(f => f is MediaFileVm { IsSearchResult: true });

        if (IconMode.HasFlag(IconModes.Arrow))
        {
            // Only Arrow and Both show the copy-to or download-to format; the resource strings are
            // cached after the first lookup.
            HeaderStringFormat = isDownload ? downloadHeaderStringFormat ?? (downloadHeaderStringFormat = GUIUtils.GetStringResource("cmf_DownloadTo_StringFormat")) : copyHeaderStringFormat ?? (copyHeaderStringFormat = GUIUtils.GetStringResource("cmf_CopyTo_StringFormat"));
        }
        else
        {
            HeaderStringFormat = null;
        }

        // Matches the exact value, not flags, so each of the four modes has its own branch.
        switch (IconMode)
        {
            case IconModes.None:
                Icon = null;
                break;
            case IconModes.Arrow:
                Icon = isDownload ? downloadIcon ?? (downloadIcon = GUIUtils.GetResource("ic_pathGeometry_download")) : copyIcon ?? (copyIcon = GUIUtils.GetResource("ic_pathGeometry_organize_export"));
                break;
            case IconModes.Device:
                // Device icons need a CommandMenu; returning here leaves Icon unchanged, though
                // HeaderStringFormat was already updated above.
                if (CommandMenu == null)
                {
                    return;
                }

                Icon = new Control { Template = copyToDeviceTemplate_DeviceOnly ?? (copyToDeviceTemplate_DeviceOnly = GUIUtils.GetResource("CopyToDeviceTemplate_DeviceOnly") as ControlTemplate) };
                break;
            case IconModes.Both:
                if (CommandMenu == null)
                {
                    return;
                }

                Icon = new Control
                {
                    Template = isDownload ? downloadToDeviceTemplate ?? (downloadToDeviceTemplate = GUIUtils.GetResource("DownloadToDeviceTemplate") as ControlTemplate) : copyToDeviceTemplate ?? (copyToDeviceTemplate = GUIUtils.GetResource("CopyToDeviceTemplate") as ControlTemplate)
                };
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Filled on first use and shared by every instance, so each resource is looked up once.
    /// </summary>
    private static string copyHeaderStringFormat;
    private static string downloadHeaderStringFormat;
    private static object downloadIcon;
    private static object copyIcon;
    private static ControlTemplate copyToDeviceTemplate_DeviceOnly;
    private static ControlTemplate copyToDeviceTemplate;
    private static ControlTemplate downloadToDeviceTemplate;
    #endregion
    #region RelatedItemsProperty

    protected override void OnRelatedItemsChanged()
    {
        base.OnRelatedItemsChanged();
        // New related items can switch between copy and download, so the icon and header are
        // worked out again.
        UpdateIconMode();
    }

    #endregion

    private DeviceVm deviceVm;
}
