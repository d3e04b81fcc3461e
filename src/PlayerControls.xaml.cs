using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// The player's control bar under a video or item display (main window, video window, music
	/// universe, file editors); its host only sizes it.
	/// </summary>
	public partial class PlayerControls : UserControl
	{
		public PlayerControls()
		{
			InitializeComponent();
		}
	}
}
