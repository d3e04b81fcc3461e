/*
 * Grid that shows an item image with several overlay controls. Each write-only Use property turns
 * one named overlay on or off through its IsActive flag. The constructor runs InitializeComponent
 * inside an HpcHelperNET scope labelled with the method name.
 */
using System.Windows.Controls;
using BelsaTra.Utils;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for MoItemImageWithType.xaml
	/// </summary>
	public partial class MoItemImageWithType : Grid
	{
		public MoItemImageWithType()
		{
			using (new HpcHelperNET("MoItemImageWithType.InitializeComponent"))
			{
				InitializeComponent();
			}
		}

		/// <summary>
		/// These are setters only, so the current state can be read only from the child controls
		/// themselves.
		/// </summary>
		public bool UseReviewedControl { set { reviewedControl.IsActive = value; } }

		public bool UseAudioSearchResultControl { set { audioSearchResultControl.IsActive = value; } }

		public bool UseVideoSearchResultControl { set { videoSearchResultControl.IsActive = value; } }

		public bool UseVideoMusicFileControl { set { videoMusicFileControl.IsActive = value; } }

		public bool UseLongStreamControl { set { longStreamControl.IsActive = value; } }
	}
}
