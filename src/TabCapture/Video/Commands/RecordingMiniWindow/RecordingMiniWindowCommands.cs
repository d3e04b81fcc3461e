/*
 * Exposes the mini recording window's actions as bindable ICommand properties, each a RelayCommand
 * that forwards to a method of the SaveVideosSessionMiniWindowViewModel passed in. The commands
 * are built once in the constructor, so they stay bound to that one view model for the object's
 * lifetime.
 */
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using ManagedInterfaces;
using System.Windows.Input;

namespace CytaRo.TabCapture.Video.Commands.RecordingMiniWindow
{
	public class RecordingMiniWindowCommands
	{
		/// <summary>
		/// The view model whose methods back every command; InitCommands reads it after the
		/// constructor stores it.
		/// </summary>
		private SaveVideosSessionMiniWindowViewModel baseViewModel;

		public ICommand CancelOrStopCommand { get; private set; }
		public ICommand NextStateCommand { get; private set; }
		public ICommand StartBrowserCommand { get; private set; }
		public ICommand RestartBrowserCommand { get; private set; }
		public ICommand StartQueuedRecordingCommand { get; private set; }
		public ICommand StartInternalRecordingCommand { get; private set; }
		public ICommand SkipItemRecordingCommand { get; private set; }
		public ICommand SaveChangedRecordingSettingsCommand { get; private set; }
		public ICommand ChangeExpertOptionsStateCommand { get; private set; }

		public RecordingMiniWindowCommands(SaveVideosSessionMiniWindowViewModel baseViewModel)
		{
			this.baseViewModel = baseViewModel;

			// Runs after the field is set, because every command is created from a method of
			// baseViewModel.
			InitCommands();
		}

		private void InitCommands()
		{
			CancelOrStopCommand = new RelayCommand(baseViewModel.MiniWindowCancelOrStop);
			NextStateCommand = new RelayCommand(baseViewModel.NextState);
			StartBrowserCommand = new RelayCommand(baseViewModel.StartBrowser);
			RestartBrowserCommand = new RelayCommand(baseViewModel.RestartBrowser);
			StartQueuedRecordingCommand = new RelayCommand(baseViewModel.StartQueuedRecording);
			StartInternalRecordingCommand = new RelayCommand(baseViewModel.StartInternalRecording);
			SkipItemRecordingCommand = new RelayCommand(baseViewModel.SkipItemRecording);
			SaveChangedRecordingSettingsCommand = new RelayCommand(baseViewModel.SaveChangedRecordingSettings);
			ChangeExpertOptionsStateCommand = new RelayCommand(baseViewModel.ChangeExpertOptionsState);
		}
	}
}
