/*
 * Models a two-step audio session selection popup, with a sites step and a methods step. The
 * constructor wraps the data model's three capture sessions in AudioSessionViewModel objects and
 * hands those same wrappers to the Methods step. The Sites step is built from the same model, cast
 * to CommonAudioVideoDataModel. Init resets the sites step and switches back to the Sites step.
 * Each step change goes out through the change notification of CurrentAudioSelectionStep.
 */
using Capture;
using ManagedInterfaces;

namespace CytaRo
{
    public class AudioSessionSelectionPopupModel : BindableObject
    {
        private ICaptureAudioDataModel _model;
        private AudioSelectionStep _step = AudioSelectionStep.Sites;

        private AudioSessionViewModel _internetRecordingAudioSession;
        private AudioSessionViewModel _soundRecordingContinuoslyAudioSession;
        private AudioSessionViewModel _soundRecordingWithTaggingAudioSession;

        public AudioSessionSelectionPopupModel(ICaptureAudioDataModel model)
        {
            _model = model;
            _internetRecordingAudioSession = new AudioSessionViewModel((AudioSession)_model.InternetRecordingAudioSession);
            _soundRecordingContinuoslyAudioSession = new AudioSessionViewModel(_model.SoundRecordingContinuoslyAudioSession);
            _soundRecordingWithTaggingAudioSession = new AudioSessionViewModel(_model.SoundRecordingWithTaggingAudioSession);
            // The cast throws InvalidCastException if the model passed in is not a
            // CommonAudioVideoDataModel.
            Sites = new CommonAudioVideo_SessionSelectionStep_Sites((CommonAudioVideoDataModel)_model);
            // Gets the wrappers created above rather than new ones, so both this model and the
            // Methods step see the same view model instances.
            Methods = new AudioSessionSelectionStep_Methods(_internetRecordingAudioSession, _soundRecordingContinuoslyAudioSession, _soundRecordingWithTaggingAudioSession);
        }

        public void Init()
        {
            Sites.Init();
            // Returns the popup to the first step on each Init, even if it was left on a later
            // step last time.
            CurrentAudioSelectionStep = AudioSelectionStep.Sites;
        }

        public AudioSelectionStep CurrentAudioSelectionStep
        {
            get { return _step; }
            // Raises the notification under the property name so that bindings on the current step
            // update.
            set { SetAndNotify(ref _step, value,"CurrentAudioSelectionStep"); }
        }

        public CommonAudioVideo_SessionSelectionStep_Sites Sites
        {
            get;
            private set;
        }

        public AudioSessionSelectionStep_Methods Methods
        {
            get;
            private set;
        }

        public AudioSession GetAudioSession(CaptureSessionMethod sessionType)
        {
            // Returns null when the model's session for this method is not an AudioSession.
            return _model.GetCaptureSession(sessionType) as AudioSession;
        }
    }
}
