using System.Windows;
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

		/// <summary>
		/// Asks the host (the single-file view's corner players) to show the playing item again.
		/// </summary>
		public event System.Action OnResetDisplayItemToPlayingItem;

		/// <summary>
		/// Opens the view menu (the context menu) of the button that asks for it, under that button.
		/// </summary>
		public static void ShowViewMenu(UIElement button)
		{
			if (button is FrameworkElement element && element.ContextMenu != null)
			{
				element.ContextMenu.PlacementTarget = element;
				element.ContextMenu.IsOpen = true;
			}
		}
	}
}
