/*
 * Command type for the recording mini window, built from that window's view model.
 */
using CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow;
using Capture;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Audio.Commands.RecordingMiniWindow
{
    public class CaptureAudioRecordingMiniWindowCommand
    {
        public CaptureAudioRecordingMiniWindowCommand(CaptureAudioRecordingMiniWindowViewModel recordingMiniWindowViewModel)
        {

        }
    }
}
