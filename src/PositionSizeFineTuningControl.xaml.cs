/*
 * Turns four arrow-button clicks into calls to fineTuningAction with two flags. The owner supplies
 * the action; while it is null, clicks do nothing.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for PositionSizeFineTuningControl.xaml
	/// </summary>
	public partial class PositionSizeFineTuningControl : UserControl
	{
		/// <summary>
		/// The first flag is true for horizontal moves. The second is true for right or up. So
		/// right gives (true, true), left (true, false), up (false, true) and down (false, false).
		/// </summary>
		public Action<bool, bool> fineTuningAction = null;


		public PositionSizeFineTuningControl()
		{
			InitializeComponent();
		}


		private void positionRightButton_Click(object sender, RoutedEventArgs e)
		{
			if (fineTuningAction != null)
			{
				fineTuningAction(true, true);
			}
		}
		private void positionLeftButton_Click(object sender, RoutedEventArgs e)
		{
			if (fineTuningAction != null)
			{
				fineTuningAction(true, false);
			}
		}
		private void positionUpButton_Click(object sender, RoutedEventArgs e)
		{
			if (fineTuningAction != null)
			{
				fineTuningAction(false, true);
			}
		}
		private void positionDownButton_Click(object sender, RoutedEventArgs e)
		{
			if (fineTuningAction != null)
			{
				fineTuningAction(false, false);
			}
		}
	}
}
