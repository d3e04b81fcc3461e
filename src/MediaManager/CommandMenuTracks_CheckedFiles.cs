/*
 * Shows a track command menu whose related items follow the global checked-file set held by
 * MultiSelectionManager, and rebuilds its check/uncheck entries each time its submenu opens. While
 * nothing is checked, a private placeholder object is the only related item, and the filter
 * override passes that list through without filtering. On opening, entries of the check-items
 * group are removed and added again, each only when it would change something. The entries cover
 * checking selected files, all files or one device's files, unchecking all or selected files, and
 * leaving multiple selection. Handlers that act on files read the file sets when clicked, not when
 * the menu was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeraComponents;
using ManagedInterfaces;
using MediaManager;
using MediaManager.Model;
using MediaManager.TabMae;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.MediaManager;

public class CommandMenuTracks_CheckedFiles : CommandMenuTracks
{
    #region ctor
    public CommandMenuTracks_CheckedFiles()
    {
        // Starts with the placeholder so the menu has a related item before anything is checked;
        // the subscription below then switches between the placeholder and the checked items.
        SetRelatedItems(new List<object>() { dummyObject });
        MultiSelectionManager.Instance.IfPropertyChanged(() => OnCheckedItemsChanged());

        ItemsInfoStringFormat = String.Empty;
    }

    /// <summary>
    /// When true, the related items are the checked media tracks rather than the checked files.
    /// </summary>
    public bool UseMediaTracks { get; set; }
    #endregion
    #region AllFiles
    /// <summary>
    /// Filtered files of the TabBaseVm in the DataContext; an empty list otherwise, so the
    /// Except/Intersect tests below never get null.
    /// </summary>
    private IEnumerable<FileVm> AllFiles => (DataContext as TabBaseVm)?.FilteredFiles ?? new List<FileVm>();
    #endregion
    #region SelectedFiles
    /// <summary>
    /// Selection of the nearest MediaManagerTabBase ancestor, or an empty list when the menu is not
    /// inside one.
    /// </summary>
    private IEnumerable<FileVm> SelectedFiles => this.FindAncestor<MediaManagerTabBase>()?.SelectedFiles ?? new List<FileVm>();
    #endregion

    private void OnCheckedItemsChanged()
    {
        if (MultiSelectionManager.Instance.CheckedFiles.Any())
        {
            // The tracks are cast to object so both branches pass a sequence of object.
            SetRelatedItems(UseMediaTracks ? MultiSelectionManager.Instance.MediaTracks.OfType<object>() : MultiSelectionManager.Instance.CheckedFiles);
        }
        else
        {
            SetRelatedItems(new List<object>() { dummyObject });
        }
    }

    protected override List<object> OnFilterRelatedItems(List<object> items)
    {
        // The placeholder is matched by reference and skips the base filter; only real related
        // items are filtered.
        return items.FirstOrDefault() == dummyObject ? items : base.OnFilterRelatedItems(items);
    }
    protected override void OnRelatedItemsChanged()
    {
        base.OnRelatedItemsChanged();

        // Runs OnLoaded again after the base handling, so whatever it sets up follows each change
        // of related items.
        OnLoaded();
    }

    protected override void OnSubmenuOpened(RoutedEventArgs e)
    {
        // Rebuilt before the base opening logic so the entries reflect the selection and checked
        // set at the moment the submenu appears.
        RecreateCheckItems();
        base.OnSubmenuOpened(e);
    }

    /// <summary>
    /// Sentinel compared by reference; a new plain object cannot be equal to any real file or
    /// track.
    /// </summary>
    private static readonly object dummyObject = new object();
    private void RecreateCheckItems()
    {
        // Entries are found for removal by this localized group name, so creation and removal must
        // use the same resource. ToList is needed because removing from Items while enumerating it
        // would throw.
        var checkItemsGroup = GUIUtils.GetStringResource("MoTab_Button_CheckItems_Text");

        //Remove old ones
        Items.OfType<CommandMenuItem>().Where(c => Equals(c.Group, checkItemsGroup)).ToList().ForEach(c => Items.Remove(c));

        //Add new ones
        if (SelectedFiles.Except(MultiSelectionManager.Instance.CheckedFiles).Any())
        {
            //Check all selected
            CreateAndAddCheckItem("MoTab_Menu_SelectCheckItemsType_CheckSelected", checkItemsGroup).Click += (s, e) =>
            {
                // Re-read at click time, so files selected after the menu opened are included.
                var files = SelectedFiles;
                MultiSelectionManager.Instance.AddToCheckedList(files);
            };
        }

        // Offered while at least one filtered file is unchecked; with 10 filtered files all
        // checked, the entry is left out.
        if (AllFiles.Except(MultiSelectionManager.Instance.CheckedFiles).Any())
        {
            //Check all
            CreateAndAddCheckItem("MoTab_Menu_SelectCheckItemsType_CheckAll", checkItemsGroup).Click += (s, e) =>
            {
                MultiSelectionManager.Instance.AddToCheckedList(AllFiles);
            };
        }

        var tab = this.FindAncestor<MediaManagerTabBase>();
        // Device entries appear only in copy mode; a missing tab or Vm makes the comparison false.
        if (tab?.Vm?.DeviceConfig.IsCopyMode == true)
        {
            foreach (var device in MoManager.Instance.DeviceManager.Vm.VisibleDevices)
            {
                //Filter by device
                var deviceMenu = CreateAndAddCheckItem(null, checkItemsGroup);
                // The header is bound to the device's Name rather than copied, and the string
                // format below wraps it in localized text.
                deviceMenu.SetBinding(HeaderedItemsControl.HeaderProperty, new Binding("Name") { Source = device });
                deviceMenu.HeaderStringFormat = GUIUtils.GetStringResource("MoTab_Menu_SelectCheckItemsType_CheckDeviceItems_StringFormat");
                deviceMenu.Click += (s, e) =>
                {
                    // The lambda captures this iteration's device, so each entry checks only the
                    // filtered files of its own device.
                    var files = AllFiles.Where(f => f.Device == device);
                    MultiSelectionManager.Instance.AddToCheckedList(files);
                };
            }
        }

        // Shown when any filtered file is checked, but the click clears the whole checked list,
        // including files outside the filter.
        if (AllFiles.Intersect(MultiSelectionManager.Instance.CheckedFiles).Any())
        {
            //Uncheck all
            CreateAndAddCheckItem("MoTab_Menu_SelectCheckItemsType_UncheckAll", checkItemsGroup).Click += (s, e) =>
            {
                MultiSelectionManager.Instance.ClearCheckedList();
            };
        }

        if (SelectedFiles.Intersect(MultiSelectionManager.Instance.CheckedFiles).Any())
        {
            //Uncheck selected
            CreateAndAddCheckItem("MoTab_Menu_SelectCheckItemsType_UncheckSelected", checkItemsGroup).Click += (s, e) =>
            {
                // Removes only the files selected at click time; other checked files stay checked.
                MultiSelectionManager.Instance.RemoveFromCheckedList(SelectedFiles);
            };
        }

        // Always added, last, regardless of the checked state.
        CreateAndAddCheckItem("MoTab_Menu_SelectCheckItemsType_QuitMultipleSelection", checkItemsGroup).Click += (s, e) =>
        {
            MoManager.Instance.MiniPlayerVm.ViewOptions.IsMultipleSelectionEnabled = false;
        };
    }

    /// <summary>
    /// Appends a new entry in the given group; a null header resource leaves Header unset so the
    /// caller can bind it, as the device entries do.
    /// </summary>
    private CommandMenuItem CreateAndAddCheckItem(string headerResource, string group)
    {
        var checkItem = new CommandMenuItem { Group = group };
        if (headerResource != null)
        {
            checkItem.Header = GUIUtils.GetStringResource(headerResource);
        }

        Items.Add(checkItem);
        return checkItem;
    }
}
