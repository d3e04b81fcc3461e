/*
 * Hosts the recording timer UI for a video session. When its data context first becomes an
 * IPickVideoSession, it builds a timer view model around that session and binds the main grid to
 * it. Presses on the timer toggle are intercepted, so the requested on/off state goes to the view
 * model instead of the button. The matching input box then gets focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Capture;
using TormeraCapture.Video.ViewModel;
using TormeraCapture.Video.ViewModel.VideoRecording;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow {
    /// <summary>
    /// Interaction logic for VideoRecordingTimerControl.xaml
    /// </summary>
    public partial class VideoRecordingTimerControl : UserControl, IVideoRecordingTimer {
        /// <summary>
        /// Null until a session-typed data context arrives; the toggle handler ignores presses
        /// until then.
        /// </summary>
        private VideoRecordingTimerViewModel autorecordingViewModel;

        public VideoRecordingTimerControl() {
            InitializeComponent();
            this.DataContextChanged += Control_DataContextChanged;
        }

        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if (DataContext != null) {
                if (DataContext is IPickVideoSession pickVideoSession) {
                    // Unsubscribing makes initialisation run once, so later data context changes
                    // leave the existing view model in place.
                    this.DataContextChanged -= Control_DataContextChanged;
                    Init(pickVideoSession);
                }
            }
        }

        private void Init(IPickVideoSession pickVideoSession) {
            this.autorecordingViewModel = new VideoRecordingTimerViewModel(pickVideoSession);
            mainGrid.DataContext = autorecordingViewModel;
        }

        private void timerToggleButton_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            // Marking the press handled keeps the toggle button from flipping itself; the new
            // state is passed to the view model instead.
            e.Handled = true;
            if (sender is System.Windows.Controls.Primitives.ToggleButton timerToggleButton && autorecordingViewModel != null && timerToggleButton.IsEnabled) {
                // The requested state is the opposite of the current one, so an unchecked (false)
                // button requests enabling (true).
                bool isEnabled = !timerToggleButton.IsChecked.Value;
                EnableAutorecordingState(isEnabled);
                // Focus moves only if the model ended up enabled. In Autostop mode it goes to the
                // autostop duration box, otherwise to the hours box.
                if (autorecordingViewModel.RecordingTimerModel.IsEnabled) {
                    if (autorecordingViewModel.RecordingTimerModel.RecordingMode == CytaRo.TabCapture.Video.Model.AutoRecordingMode.Autostop) {
                        textBoxAutostopAutostopAfter.Focus();
                    } else {
                        textBoxTimerSelectedHours.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Callable only after Init has created the view model.
        /// </summary>
        public void EnableAutorecordingState(bool isEnabled) {
            autorecordingViewModel.ChangeAutorecordingState(isEnabled);
        }
    }
}
