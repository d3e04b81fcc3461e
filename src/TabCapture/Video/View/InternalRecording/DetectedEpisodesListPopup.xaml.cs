/*
 * Lets the user pick detected episodes and add them to a queue. The popup waits for an
 * InternalVideoRecordingViewModel as its data context, wraps it in a DetectedEpisodesViewModel and
 * makes that wrapper the new data context. Only then does it hook Opened, so each opening reloads
 * the episode data. The button and checkbox handlers pass their actions to the wrapper.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using BelsaTra.RSControls;

namespace CytaRo.TabCapture.Video.View.InternalRecording;

/// <summary>
/// DetectedEpisodesListPopup.xaml 的 Code Behind
/// </summary>
public partial class DetectedEpisodesListPopup : WPFPopup
{
	private DetectedEpisodesViewModel viewModel;

	public DetectedEpisodesListPopup()
	{
		InitializeComponent();
		DataContextChanged += Control_DataContextChanged;
	}

	private void Popup_Opened(object sender, EventArgs e)
	{
		viewModel.LoadEpisodesData();
	}

	private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		if (DataContext != null)
		{
			if (DataContext is InternalVideoRecordingViewModel internalRecordingViewModel)
			{
				// Unsubscribing before Init means the DataContext replacement inside Init does not
				// come back into this handler.
				DataContextChanged -= Control_DataContextChanged;
				Init(internalRecordingViewModel);
			}
		}
	}

	private void Init(InternalVideoRecordingViewModel internalRecordingViewModel)
	{
		viewModel = new DetectedEpisodesViewModel(internalRecordingViewModel);
		DataContext = viewModel;

		Opened += Popup_Opened;
	}

	private void selectAllButton_Click(object sender, RoutedEventArgs e)
	{
		viewModel.SelectAll();
	}

	private void selectNoneButton_Click(object sender, RoutedEventArgs e)
	{
		viewModel.SelectNone();
	}

	private async void addToQueueButton_Click(object sender, RoutedEventArgs e)
	{
		// The popup closes only after the queue call has completed.
		await viewModel.AddSelectedToQueue();
		
		IsOpen = false;
	}

	private void CheckBox_Checked(object sender, RoutedEventArgs e)
	{
		// The null-conditional is needed because viewModel stays null until Init has run.
		viewModel?.CheckSelected();
	}

	private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
	{
		viewModel?.CheckSelected();
	}
}
