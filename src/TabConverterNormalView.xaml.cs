using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// The converter tab's view: the current status of the converter (a TabConverterStatusViewModel
	/// as DataContext).
	/// </summary>
	public partial class TabConverterNormalView : UserControl
	{
		public TabConverterNormalView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lets the user choose the encoding profile that the conversions use (the status grid's
		/// profiles button).
		/// </summary>
		public static void ChangeEncodingProfileDialog()
		{
			EncodingProfiles.ChangeEncodingProfile.SelectVideoProfile(true);
		}
	}
}
