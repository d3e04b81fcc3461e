using System.Windows;
using System.Windows.Controls.Primitives;

namespace CytaRo
{
	/// <summary>
	/// The small left pane's popup with the account, options, skin, apps and help buttons: it opens
	/// when its placement target (a button) is clicked and closes on any click outside.
	/// </summary>
	public class OptionsAndStuffPopup : Popup
	{
		public OptionsAndStuffPopup()
		{
			StaysOpen = false;
			Placement = PlacementMode.Right;
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			if (e.Property == PlacementTargetProperty)
			{
				if (e.OldValue is ButtonBase oldButton)
					oldButton.Click -= placementTarget_Click;
				if (e.NewValue is ButtonBase newButton)
					newButton.Click += placementTarget_Click;
			}
		}

		void placementTarget_Click(object sender, RoutedEventArgs e)
		{
			IsOpen = !IsOpen;
		}
	}
}
