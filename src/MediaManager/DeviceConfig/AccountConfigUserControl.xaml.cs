/*
 * Code-behind for an account settings view: each password edit stores the box's SecurePassword on
 * the bound view model's login, and password or username edits ask that model to re-check
 * validity. Clicking the hyperlink opens its NavigateUri.
 */
using TormeraComponents.Utils;
using MediaManager.DeviceConfig;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CytaRo.MediaManager.DeviceConfig;

/// <summary>
/// Interaction logic for AccountConfigUserControl.xaml
/// </summary>
public partial class AccountConfigUserControl : UserControl
{
    public AccountConfigUserControl()
    {
        InitializeComponent();
    }

    public DeviceEditorVm Vm => DataContext as DeviceEditorVm;

    private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        // Vm is null until the DataContext is a DeviceEditorVm, so edits before then are dropped.
        if (Vm != null)
        {
            Vm.Login.Password = (sender as PasswordBox).SecurePassword;
            Vm.NotifyIsValid();
        }
    }

    private void CreateAccountLink_Click(object sender, RoutedEventArgs e)
    {
        (sender as Hyperlink)?.NavigateUri.ToString().openUrl(false);
    }

    private void UsernameBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        Vm?.NotifyIsValid();
    }
}
