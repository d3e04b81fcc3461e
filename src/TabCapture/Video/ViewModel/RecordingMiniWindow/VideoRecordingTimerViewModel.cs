/*
 * Drives the auto-recording timer of the recording mini window for a picked live-streaming item.
 * Enabling picks a scenario: autostop after a delay when the stream is already recording,
 * otherwise a timer that starts at a chosen clock time and stops a set number of minutes later.
 * Activation builds DelayedTaskManager instances whose callbacks start or stop recording and
 * advance or reset the RecordingTimerModel state. Monitor events turn the feature off when
 * monitoring ends or recording stops.
 */
using CytaRo.TabCapture.Shared;
using CytaRo.TabCapture.Video.Model;
using CytaRo.TabCapture.Video.Model.RecordingMiniWindow;
using Capture;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
	public class VideoRecordingTimerViewModel : BindableObject
	{
		/// <summary>
		/// Localized status labels read once in the constructor, with "autostop" and "timer" as
		/// fallbacks.
		/// </summary>
		private readonly string AutostopModeText;
		private readonly string TimerModeText;

		/// <summary>
		/// Serializes the two monitor event handlers against each other; the commands and delayed
		/// task callbacks do not take it.
		/// </summary>
		private object lockObject = new object();

		public PickedLiveStreamingVideoItemMonitor PickedLiveStreamingMonitor { get; private set; }

		private VideoRecordingTimerModel recordingTimerModel;
		private ICaptureDataModel captureDataModel;
		/// <summary>
		/// The single pending delayed task, replaced by Activate and cancelled and cleared by Edite
		/// or when autorecording is disabled with a mode set.
		/// </summary>
		private DelayedTaskManager currentDelayedTask;
		public VideoRecordingTimerModel RecordingTimerModel
		{
			get => recordingTimerModel;
			set => SetAndNotify(ref recordingTimerModel, value);
		}

		public ICommand ActivateAutorecordingScenarioCommand { get; private set; }
		public ICommand EditeAutorecordingScenarioCommand { get; private set; }

		public VideoRecordingTimerViewModel(IPickVideoSession pickVideoSession)
		{
			AutostopModeText = GUIUtils.GetStringResource("CaptureVideo_VideoRecordingTimerControl_ModeAutostop_Text", "autostop");
			TimerModeText = GUIUtils.GetStringResource("CaptureVideo_VideoRecordingTimerControl_ModeTimer_Text", "timer");

			// The cast requires the session to be a CaptureSession; its data model carries out the
			// start and finish recording actions.
			captureDataModel = ((CaptureSession)pickVideoSession).DataModel;
			RecordingTimerModel = new VideoRecordingTimerModel();
			PickedLiveStreamingMonitor = pickVideoSession.PickedLiveStreamingItemMonitor;

			ActivateAutorecordingScenarioCommand = new RelayCommand(() => ActivateAutorecordingScenario());
			EditeAutorecordingScenarioCommand = new RelayCommand(() => EditeAutorecordingScenario());

			// Sets the status text before subscribing, so it reflects the monitor's current
			// recording state from the start.
			UpdateAutorecordingModeText();
			SubscribeToEvents();
		}

		private void SubscribeToEvents()
		{
			PickedLiveStreamingMonitor.OnLiveStreamingMonitoringStopped += PickedLiveStreamingMonitor_OnLiveStreamingMonitoringStopped;
			PickedLiveStreamingMonitor.OnLiveStreamingRecordingStateChanged += PickedLiveStreamingMonitor_OnLiveStreamingRecordingStateChanged;
		}

		private void UnsubscribeFromEvents()
		{
			PickedLiveStreamingMonitor.OnLiveStreamingMonitoringStopped -= PickedLiveStreamingMonitor_OnLiveStreamingMonitoringStopped;
			PickedLiveStreamingMonitor.OnLiveStreamingRecordingStateChanged -= PickedLiveStreamingMonitor_OnLiveStreamingRecordingStateChanged;
		}


		private void PickedLiveStreamingMonitor_OnLiveStreamingMonitoringStopped()
		{
			lock (lockObject)
			{
				// Unsubscribes first so no further events arrive from a monitor that has stopped,
				// then turns autorecording off if it was enabled.
				UnsubscribeFromEvents();

				if (RecordingTimerModel.IsEnabled && RecordingTimerModel.IsEnabled)
				{
					ChangeAutorecordingState(false);
				}
			}
		}

		private void PickedLiveStreamingMonitor_OnLiveStreamingRecordingStateChanged(bool recordingStarted)
		{
			lock (lockObject)
			{
				UpdateAutorecordingState(recordingStarted);
			}
		}

		private void UpdateAutorecordingState(bool recordingStarted)
		{
			UpdateAutorecordingModeText();

			// Only a stop of recording disables an enabled autorecording; a start just refreshes
			// the status text.
			if (RecordingTimerModel.IsEnabled && !recordingStarted)
			{
				ChangeAutorecordingState(false);
			}
		}

		private void UpdateAutorecordingModeText()
		{
			if (RecordingTimerModel.IsEnabled)
			{
				RecordingTimerModel.StateStatusText = (RecordingTimerModel.RecordingMode == AutoRecordingMode.Autostop) ? AutostopModeText : TimerModeText;
			}
			else
			{
				// When disabled, the text previews the mode EnablePossibleScenario would pick:
				// autostop if the stream is already recording, timer otherwise.
				RecordingTimerModel.StateStatusText = PickedLiveStreamingMonitor.IsLiveStemingRecording ? AutostopModeText : TimerModeText;
			}
		}

		public void ChangeAutorecordingState(bool enable)
		{
			RecordingTimerModel.IsEnabled = enable;
			if (enable)
			{
				EnablePossibleScenario();
			}
			else
			{
				DisablePossibleScenario();
			}
		}

		private void EnablePossibleScenario()
		{
			// Every enable starts with a 30-minute stop delay, which both modes use on activation.
			RecordingTimerModel.AutostopAfterMinutes = 30;

			if (PickedLiveStreamingMonitor.IsLiveStemingRecording)
			{
				RecordingTimerModel.RecordingMode = AutoRecordingMode.Autostop;
			}
			else
			{
				// The timer is prefilled with the current hour and minute; left unchanged within
				// that minute, GetSecondsToStart turns it into a start one second after
				// activation.
				var currentTime = DateTime.Now.TimeOfDay;
				RecordingTimerModel.SelectedHours = currentTime.Hours;
				RecordingTimerModel.SelectedMinutes = currentTime.Minutes;
				RecordingTimerModel.RecordingMode = AutoRecordingMode.Timer;
			}

			LogHelper.Info("AutoRecording", "EnablePossibleScenario", $"Enabled autorecording mode is \"{RecordingTimerModel.RecordingMode.ToString("G")}\".");
		}

		private void DisablePossibleScenario()
		{
			if (RecordingTimerModel.RecordingMode != AutoRecordingMode.Unset)
			{
				currentDelayedTask?.Cancel(false);
				currentDelayedTask = null;
			}

			ResetAutorecordingSettings();

			LogHelper.Info("AutoRecording", "DisablePossibleScenario", $"Autorecording was disabled.");
		}

		private void ResetAutorecordingSettings()
		{
			RecordingTimerModel.RecordingMode = AutoRecordingMode.Unset;
			RecordingTimerModel.RecordingStatus = AutoRecordingStatus.Inactive;
			RecordingTimerModel.AutostartAfterMinutes = 30;
			RecordingTimerModel.AutostopAfterMinutes = 30;
		}

		private void ActivateAutorecordingScenario()
		{
			if (RecordingTimerModel.RecordingMode == AutoRecordingMode.Autostop)
			{
				// The delay is given in seconds: the default 30 minutes becomes 1800.
				currentDelayedTask = CreateAutostop(RecordingTimerModel.AutostopAfterMinutes * 60);
				RecordingTimerModel.RecordingStatus = AutoRecordingStatus.WaitForStop;
			}
			else
			{
				// Any mode other than Autostop takes the timer path: start after the computed
				// seconds, then stop AutostopAfterMinutes later.
				var timeToStart = (int)GetSecondsToStart(RecordingTimerModel.SelectedHours, RecordingTimerModel.SelectedMinutes);
				currentDelayedTask = CreateTimer(timeToStart, RecordingTimerModel.AutostopAfterMinutes * 60);
				RecordingTimerModel.RecordingStatus = AutoRecordingStatus.WaitForStart;
			}

			RecordingTimerModel.DelayedTickBox = currentDelayedTask.GetInternalTickBox();
			LogHelper.Info("AutoRecording", "ActivateAutorecordingScenario", $"Activated autorecording mode is \"{RecordingTimerModel.RecordingMode.ToString("G")}\" -> Activation time is {DateTime.Now:u}.");

			// Runs the task on the thread pool without awaiting it, so the command returns at
			// once; results arrive through the callbacks.
			Task.Run(async () =>
			{
				await currentDelayedTask.Run();
			});
		}

		private void EditeAutorecordingScenario()
		{
			// Cancels the pending task but keeps IsEnabled and the mode, so the scenario can be
			// edited and activated again.
			currentDelayedTask?.Cancel(false);
			currentDelayedTask = null;

			RecordingTimerModel.RecordingStatus = AutoRecordingStatus.Inactive;

			LogHelper.Info("AutoRecording", "EditeAutorecordingScenario", "Edite mode was activated.");
		}

		private DelayedTaskManager CreateAutostop(int secondsToStop)
		{
			// Stop time is now plus the delay; for example, 1800 seconds gives a stop half an hour
			// from now.
			var stopTime = DateTime.Now.AddSeconds(secondsToStop);
			LogHelper.Info("AutoRecording", "CreateAutostop", $"Create \"CreateAutostop\" delayed task -> Stop at {stopTime:u}");

			var delayedTask = new DelayedTaskManager(stopTime, secondsToStop, false, StopRecording, DelayedTaskCanceled, DelayedTaskCompleted, null);

			return delayedTask;
		}

		private DelayedTaskManager CreateTimer(int secondsToStart, int secondsToStop)
		{
			var currentDate = DateTime.Now;
			var startTime = currentDate.AddSeconds(secondsToStart);
			// The stop time counts from the start, not from now: a start in 600 seconds with a
			// 1800-second stop gives a stop 2400 seconds from now.
			var stopTime = startTime.AddSeconds(secondsToStop);
			LogHelper.Info("AutoRecording", "CreateTimer", $"Create \"CreateTimer\" delayed task -> Start at {startTime:u}, Stop at {stopTime:u}");

			var stopTask = new DelayedTaskManager(stopTime, secondsToStop, false, StopRecording, DelayedTaskCanceled, DelayedTaskCompleted, null);
			// Only the start task is returned, and it receives the stop task as its last argument.
			var startTask = new DelayedTaskManager(startTime, secondsToStart, true, StartRecording, DelayedTaskCanceled, DelayedTaskCompleted, stopTask);

			return startTask;
		}

		private bool StartRecording()
		{
			LogHelper.Info("AutoRecording", "StartRecording", $"Item recording was started -> At {DateTime.Now:u}.");

			bool startResult = captureDataModel.DoActionForCaptureItem(PickedLiveStreamingMonitor.PickedItem, CapturedItemAction.StartRecording);

			return startResult;
		}

		private bool StopRecording()
		{
			LogHelper.Info("AutoRecording", "StopRecording", $"Item recording was stopped -> At {DateTime.Now:u}.");

			bool stopResult = captureDataModel.DoActionForCaptureItem(PickedLiveStreamingMonitor.PickedItem, CapturedItemAction.FinishRecording);

			return stopResult;
		}

		private bool DelayedTaskCanceled()
		{
			// A cancellation disables autorecording entirely and resets the model settings.
			ChangeAutorecordingState(false);

			LogHelper.Info("AutoRecording", "DelayedTaskCanceled", $"Autorecording delayed tas was canceled -> At {DateTime.Now:u}.");

			return true;
		}

		private bool DelayedTaskCompleted()
		{
			LogHelper.Info("AutoRecording", "DelayedTaskCompleted", $"Autorecording delayed tas was completed -> At {DateTime.Now:u}.");

			// In timer mode the first completion is the start, so the status moves on to waiting
			// for the stop; any other completion ends autorecording.
			if (RecordingTimerModel.RecordingMode == AutoRecordingMode.Timer && RecordingTimerModel.RecordingStatus == AutoRecordingStatus.WaitForStart)
			{
				RecordingTimerModel.RecordingStatus = AutoRecordingStatus.WaitForStop;
			}
			else
			{
				ChangeAutorecordingState(false);
			}

			return true;
		}

		private double GetSecondsToStart(int futureHours, int futureMinutes)
		{
			var currentTime = DateTime.Now.TimeOfDay;
			var hoursNow = currentTime.Hours;
			var minutesNow = currentTime.Minutes;

			var futureMinutesFull = 0;
			var result = 0;

			// Same hour with the target minute not yet passed: whole minutes up to the target plus
			// the rest of the current minute. At 14:20:15 for 14:25, (25-20-1)*60 + 45 = 285
			// seconds; a target equal to the current minute gives 1.
			if (futureHours == hoursNow && futureMinutes >= minutesNow)
			{
				futureMinutesFull = futureMinutes - minutesNow - 1; // This Hour
				futureMinutesFull = futureMinutesFull >= 0 ? futureMinutesFull : 0;
				result = futureMinutes > minutesNow ? (futureMinutesFull * 60) + (60 - currentTime.Seconds) : 1;
			}
			else if (futureHours > hoursNow)
			{
				// Later hour today: at 14:20:15 for 16:05, (965-860-1)*60 + 45 = 6285 seconds.
				futureMinutesFull = futureHours * 60 + futureMinutes - (hoursNow * 60 + minutesNow) - 1;
				result = futureMinutesFull * 60 + (60 - currentTime.Seconds);
			}
			else
			{
				// An earlier hour, or the same hour with a passed minute, rolls to tomorrow: at
				// 14:20:15 for 14:10, (1440-860+850-1)*60 + 45 = 85785 seconds.
				futureMinutesFull = 24 * 60 - (hoursNow * 60 + minutesNow) + (futureHours * 60 + futureMinutes) - 1;
				result = (futureMinutesFull * 60) + (60 - currentTime.Seconds);
			}

			return result;
		}
	}
}
