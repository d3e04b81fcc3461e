/*
 * Shows the user's registered devices, marking each one active when a remote collection with the
 * same name reports Active or when the device is this installation. The list loads when the
 * control loads, again on every session change while loaded, and after a confirmed deletion.
 * RemoveDevices asks for a Yes/No confirmation, then deletes each chosen device except this
 * installation.
 */
using TormeraComponents.TormeraServerAPI;
using TormeraComponents.TormeraSessions;
using TormeraComponents.TaskDialogs;
using jData.usermedia.collections;
using MediaManager;
using MediaManager.Anywhere;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using static TormeraComponents.TormeraServerAPI.UserAPI;
using TaskDialogInterop;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;

namespace CytaRo.Options;

public partial class UserDevicesList : UserControl
{
    public UserDevicesList()
    {
        InitializeComponent();
    }

    public bool IgnoreMouseWheel
    {
        get => ListBoxHelper.GetIgnoreMouseWheel(userDevicesList);
        set => ListBoxHelper.SetIgnoreMouseWheel(userDevicesList, value);
    }

    /// <summary>
    /// Subscribes on every Loaded and unsubscribes on every Unloaded, so reloading the control
    /// keeps exactly one handler attached.
    /// </summary>
    async void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        TormeraSession.TormeraSessionChanged_OnMainThread += TormeraSession_TormeraSessionChanged;

        await RefreshList();
    }

    void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
        TormeraSession.TormeraSessionChanged_OnMainThread -= TormeraSession_TormeraSessionChanged;
    }

    async void TormeraSession_TormeraSessionChanged(NewSessionEventsArgs args)
    {
        await RefreshList();
    }

    async Task RefreshList()
    {
        UserAccountDetails details = await UserAPI.getUserDevicesAsync();

        List<UserDevice> devices = details.devices;

        MoManager moManager = MoManager.Instance;

        AnywhereBusinessLogic anywhereBusinessLogic = moManager.AnywhereBusinessLogic;
        // Collections are refreshed before matching so each device's deviceState reflects the
        // server's current answer.
        await anywhereBusinessLogic.RefreshCollections();

        devices.ForEach(d =>
        {
            // Matches by name only, and the first collection with that name wins. With no match
            // the result is null, so the device is active only if it is this installation.
            var anywhereCollection = anywhereBusinessLogic.RemoteCollections.OfType<AnywhereCollection>().FirstOrDefault(c => c.name == d.deviceName);

            d.IsActiveDevice = (anywhereCollection?.deviceState == jData.usermedia.collections.DeviceStates.Active) || d.IsThisTormera;
        });

        userDevicesList.ItemsSource = devices;
    }

    /// <summary>
    /// Static, so it is captured once when the class is first used, from whatever MainWindow is at
    /// that moment.
    /// </summary>
    public static Window OwnerWindow = Application.Current.MainWindow;

    public static async Task<bool> RemoveDevices(IEnumerable<UserDevice> devices, Window ownerWindow)
    {
        var dl = devices.ToList();

        // With one device the message names it with its kind and major version. With three it uses
        // the plural format with the count 3.
        if (TaskDialog.Show(new TaskDialogOptions
        {
            Title = GUIUtils.GetStringResource("optionsWindow_Account_deleteUserDevice"),

            Owner = ownerWindow,
            CommonButtons = TaskDialogCommonButtons.YesNo,
            MainIcon = TaskDialogIcon.Warning,
            MainInstruction = (dl.Count == 1) ? (string.Format(GUIUtils.GetStringResource("optionsWindow_Account_deleteUserDevice_StringFormat"), $"{dl.FirstOrDefault().deviceName} (Tormera {dl.FirstOrDefault().tormeraKind} {dl.FirstOrDefault().tormeraMajorVersion})")) : (string.Format(GUIUtils.GetStringResource("optionsWindow_Account_deleteUserDevices_StringFormat"), dl.Count)),
            Content = GUIUtils.GetStringResource("optionsWindow_Account_deleteUserDeviceText")
        }).Result == TaskDialogSimpleResult.Yes)
        {
            foreach (UserDevice d in dl)
            {
                // This installation is silently skipped, but the method still returns true, and
                // the caller refreshes the list as usual.
                if (d.IsThisTormera == false)
                {
                    await UserAPI.deleteClientInstallations(d);
                }
            }

            return true;
        }

        return false;
    }

    async void Delete_click(object sender, RoutedEventArgs e)
    {
        if (sender is CommandMenuItem cmd)
        {
            // Does nothing without related items. Items that are not UserDevice are dropped by
            // OfType before the dialog counts them.
            if (cmd.RelatedItems.Count > 0)
            {
                bool res = await RemoveDevices(cmd.RelatedItems.OfType<UserDevice>(), OwnerWindow);

                // Refreshes only after Yes; a No answer leaves the list untouched.
                if (res)
                    await RefreshList();
            }
        }
    }
}
