using System.Windows;
using System.Windows.Controls;
using GlobalPlayer;

namespace CytaRo
{
	/// <summary>
	/// The place where the global player shows its video: the player puts the video into
	/// VideoPlaceHolder and shows or hides the control.
	/// </summary>
	public partial class VideoPlayerUserControl : UserControl, IVideoPlayerUserControl
	{
		public VideoPlayerUserControl()
		{
			InitializeComponent();
			VideoPlaceHolder = videoPlaceHolder;
		}

		public Panel VideoPlaceHolder { get; set; }

		/// <summary>
		/// The control bar that drives this player (set by the video parent that hosts it).
		/// </summary>
		public SFEPlayerControls LinkedSFEPlayerControls { get; set; }

		public void setVisible(bool visible)
		{
			Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
