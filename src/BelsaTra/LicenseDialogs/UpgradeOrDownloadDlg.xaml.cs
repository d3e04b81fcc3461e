/*
 * Tells the user that the license key belongs to an older product version and offers two ways out:
 * an upgrade page or a page of older downloads. Each button opens its page in the browser and then
 * closes the window. The texts come from string resources, formatted with the key's product and
 * version and the installed one.
 */
using System.Windows;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace BelsaTra.LicenseDialogs
{
	/// <summary>
	/// UpgradeOrDownloadDlg.xaml 的交互逻辑
	/// </summary>
	public partial class UpgradeOrDownloadDlg : WPFWindow
	{
		public UpgradeOrDownloadDlg(string licenseKeyProductAndVer, string tormeraProductAndVer)
		{
			InitializeComponent();

			// Each text is replaced only when its resource exists; otherwise the markup's default
			// stays.
			if (GUIUtils.ExistsResource("LicenseErrorKeyTooOld"))
				mainInstruction.Text = string.Format(GUIUtils.GetStringResource("LicenseErrorKeyTooOld"), licenseKeyProductAndVer);
			if (GUIUtils.ExistsResource("License_ProductVersionFromKey"))
			{
				string tmp = GUIUtils.GetStringResource("License_ProductVersionFromKey");
				// Placeholder {0} gets the key's product and version, and {1} gets the installed
				// one.
				content1.Text = string.Format(tmp, licenseKeyProductAndVer, tormeraProductAndVer);
				UpgradeLink.Content = string.Format(GUIUtils.GetStringResource("License_btn_Upgradelink"), tormeraProductAndVer);
			}
			else
				content1.Visibility = System.Windows.Visibility.Collapsed;
			if (GUIUtils.ExistsResource("LicenseErrorKeyTooOldContent"))
				content2.Text = GUIUtils.GetStringResource("LicenseErrorKeyTooOldContent");
		}

		private void OpenDownloadOlderVersions_Click(object sender, RoutedEventArgs e)
		{
			BrowserHelper.OpenUrl("http://vendor.example/oldversions");
			Close();
		}
		private void OpenUpgradePage_Click(object sender, RoutedEventArgs e)
		{
			BrowserHelper.OpenUrl("http://vendor.example/upgrade");
			Close();
		}
	}
}
