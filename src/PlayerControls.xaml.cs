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

		private void buttonResetDisplayItemToPlayingItem_Click(object sender, RoutedEventArgs e)
		{
			OnResetDisplayItemToPlayingItem?.Invoke();
		}

		private void buttonPrevious_Click(object sender, RoutedEventArgs e)
		{
			PlayerControlCommands.Previous();
		}

		private void buttonStop_Click(object sender, RoutedEventArgs e)
		{
			PlayerControlCommands.Stop();
		}

		private void buttonPlay_Click(object sender, RoutedEventArgs e)
		{
			PlayerControlCommands.Play();
		}

		private void buttonPause_Click(object sender, RoutedEventArgs e)
		{
			PlayerControlCommands.Pause();
		}

		private void buttonNext_Click(object sender, RoutedEventArgs e)
		{
			PlayerControlCommands.Next();
		}

		private void buttonShuffle_Click(object sender, RoutedEventArgs e)
		{
			GlobalPlayer.GlobalPlayerControlsDataModel.Instance.IsShuffleOn = !GlobalPlayer.GlobalPlayerControlsDataModel.Instance.IsShuffleOn;
		}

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
