/*
 * Passes changes of recording method and recording source from routed events to the
 * AudioRecordingController set as this control's DataContext. The control keeps no state of its
 * own.
 */
using TormeraCapture.Shared.AudioVideoRecording.Model;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.View.AudioRecording;


public partial class AudioRecordingOptionsControl : UserControl
{
    public AudioRecordingOptionsControl()
    {
        InitializeComponent();
    }

    private void OnRecordingMethodChanged(object sender, RoutedEventArgs e)
    {
        // The as-cast gives null when DataContext is unset or of another type, and the event is
        // then dropped silently.
        AudioRecordingController audioRecordingController = DataContext as AudioRecordingController;
        if (audioRecordingController != null)
        {
            // Only events whose original source is itself a SharedRecordingMethod are forwarded;
            // any other element raising the event is ignored.
            SharedRecordingMethod recordingMethod = e.OriginalSource as SharedRecordingMethod;
            if (recordingMethod != null)
            {
                audioRecordingController.RecordingMethodChanged(recordingMethod);
            }
        }
    }

    private void OnRecordingSourceChanged(object sender, RoutedEventArgs e)
    {
        AudioRecordingController audioRecordingController = DataContext as AudioRecordingController;
        if (audioRecordingController != null)
        {
            SharedRecordingSource recordingSource = e.OriginalSource as SharedRecordingSource;
            if (recordingSource != null)
            {
                audioRecordingController.RecordingSourceChanged(recordingSource);
            }
        }
    }
}
