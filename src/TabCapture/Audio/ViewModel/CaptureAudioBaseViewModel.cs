using TormeraCapture.Shared.InternalRecording;

namespace CytaRo.TabCapture.Audio.ViewModel
{
    /// <summary>
    /// The audio side's counterpart of CaptureVideoBaseViewModel: the DataContext that the audio
    /// capture views read their data model and internal recording from.
    /// </summary>
    public sealed class CaptureAudioBaseViewModel
    {
        public Capture.ICaptureDataModel CaptureDataModel { get; }

        public InternalRecordingViewModel InternalRecording { get; }

        public CaptureAudioBaseViewModel(Capture.ICaptureDataModel captureDataModel)
        {
            CaptureDataModel = captureDataModel;
            // The audio data model owns its internal recording; the views share that instance.
            InternalRecording = captureDataModel.AudioDataModel.InternalRecording;
        }
    }
}
