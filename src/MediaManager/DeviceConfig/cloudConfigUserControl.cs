/*
 * Hyperlinks in this control open their NavigateUri through BrowsingHelper.openUrl when clicked;
 * links without a URI are ignored.
 */
namespace CytaRo.MediaManager.DeviceConfig
{
	using TormeraComponents.Utils;


	public partial class CloudConfigUserControl
	{
		public CloudConfigUserControl()
		{
			this.InitializeComponent();
		}

		private void Hyperlink_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if(sender is System.Windows.Documents.Hyperlink hyperLink &&
				hyperLink.NavigateUri != null)
			{
				BrowsingHelper.openUrl(hyperLink?.NavigateUri.ToString(), false);
			}
		}
	}
}
