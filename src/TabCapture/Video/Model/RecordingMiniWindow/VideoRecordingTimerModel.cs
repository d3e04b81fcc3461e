/*
 * Holds the bindable state of a recording timer: the auto-recording mode and status, a status
 * text, the auto-start and auto-stop delays in minutes, an enabled flag, a TickBox, and a selected
 * hour and minute. Hours are limited to 0–23, minutes to 0–59 and the auto-stop delay to at least
 * 1. A value outside its range is dropped and the stored value stays as it was. The auto-start
 * delay has no range check, and both delays start at 30 minutes.
 */
using CytaRo.TabCapture.Shared.ViewModel;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.Model.RecordingMiniWindow
{
	public class VideoRecordingTimerModel : BindableObject
    {
		private AutoRecordingMode autoRecordingMode;
		private AutoRecordingStatus autoRecordingStatus;
		private string stateStatusText = string.Empty;
		private int autostopAfterMinutes = 30;
		private int autostartAfterMinutes = 30;
		private bool isEnabled;
		private int selectedMinutes;
		private int selectedHours;
		private TickBox delayedTickBox;

		public AutoRecordingMode RecordingMode
		{
			get { return this.autoRecordingMode; }
			set { this.SetAndNotify(ref this.autoRecordingMode, value); }
		}

		public AutoRecordingStatus RecordingStatus
		{
			get { return this.autoRecordingStatus; }
			set { this.SetAndNotify(ref this.autoRecordingStatus, value); }
		}

		public string StateStatusText
		{
			get { return this.stateStatusText; }
			set { this.SetAndNotify(ref this.stateStatusText, value); }
		}

		public bool IsEnabled
        {
			get { return this.isEnabled; }
			set { this.SetAndNotify(ref this.isEnabled, value); }
		}

		public int AutostopAfterMinutes
        {
			get { return this.autostopAfterMinutes; }
			set
			{
				// A value of 0 or below is dropped, so the auto-stop delay stays at its last valid
				// value. Example: setting 0 when it holds 30 leaves it at 30.
				if (value >= 1)
				{
					this.autostopAfterMinutes = value;
				}

				this.Notify(); // always notify to clean wrong input
			}
		}

		public int AutostartAfterMinutes
        {
			get { return this.autostartAfterMinutes; }
			set { this.SetAndNotify(ref this.autostartAfterMinutes, value); }
		}

		public TickBox DelayedTickBox
        {
			get { return this.delayedTickBox; }
			set { this.SetAndNotify(ref this.delayedTickBox, value); }
		}

		public int SelectedHours
        {
			get { return this.selectedHours; }
			set
			{
				// Example: setting 24 keeps the previous hour and still raises the notification,
				// so the bound control shows the stored hour again.
				if (value >= 0 && value <= 23)
                {
					this.selectedHours = value;
                }

				this.Notify(); // always notify to clean wrong input
			}
		}

		public int SelectedMinutes
        {
			get { return this.selectedMinutes; }
			set
            {
				// Example: 60 is rejected the same way, and 0 is accepted.
				if (value >= 0 && value <= 59)
                {
					this.selectedMinutes = value;
                }

				this.Notify(); // always notify to clean wrong input
			}
		}
	}
}
