/*
 * Code-behind for the session tags panel. The tags toggle sends its flipped state to the bound
 * SessionTagsViewModel, and the year box accepts only digit keys and Backspace.
 */
using CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow;
using TormeraCapture.Audio.ViewModel.RecordingSession;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CytaRo.TabCapture.Audio.View.RecordingMiniWindow;

public partial class SessionTagsControl : UserControl {
	public SessionTagsControl() {
		InitializeComponent();
	}

	private void EnableTagsToggleButton_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
		if (DataContext is SessionTagsViewModel sessionTagsViewModel && sender is ToggleButton toggleButton) {
			bool? isChecked = toggleButton.IsChecked;
			bool? toggledState = ((!isChecked.HasValue) ? ((bool?)null) : new bool?(!isChecked.GetValueOrDefault()));
			bool isEnabled = toggledState.Value;
			sessionTagsViewModel.Enable(isEnabled);
		}
		// The event is always marked handled, so the button's own click toggling does not run, and
		// the new state reaches only Enable.
		e.Handled = true;
	}

	private void YearTagTextBox_KeyDown(object sender, KeyEventArgs e) {
		// Top-row digits, numpad digits and Backspace pass through, and every other key is
		// swallowed.
		if (((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)) || e.Key == Key.Back) {
			return;
		}
		e.Handled = true;
	}
}
