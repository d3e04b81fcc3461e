/*
 * Holds the state of a two-step video capture selection popup, with a sites step and a methods
 * step. The constructor wraps four capture sessions from the data model in view models and hands
 * those same instances to the methods step, so both share one set of objects. Init prepares the
 * sites step and moves the popup back to it. The current step is exposed as a bindable property.
 */
using Capture;
using BelsaTra;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ManagedInterfaces;

namespace CytaRo
{
    public class VideoSessionSelectionPopupModel : BindableObject
    {
        ICaptureVideoDataModel _model;

        VideoSessionViewModel _pickVideoSession;
        VideoSessionViewModel _saveAllVideoSession;
        VideoSessionViewModel _recordScreenAutoVideoSession;
        VideoSessionViewModel _recordScreenManualVideoSession;

        VideoSelectionStep _step = VideoSelectionStep.Sites;
        public VideoSessionSelectionPopupModel(ICaptureVideoDataModel model)
        {
            _model = model;
            // The data model must be a CommonAudioVideoDataModel and its sessions VideoSession
            // instances; otherwise these casts throw InvalidCastException during construction.
            _pickVideoSession = new VideoSessionViewModel((VideoSession)_model.PickVideoSession);
            _saveAllVideoSession = new VideoSessionViewModel((VideoSession)_model.SaveAllVideoSession);
            _recordScreenAutoVideoSession = new VideoSessionViewModel((VideoSession)_model.RecordScreenAutoVideoSession);
            _recordScreenManualVideoSession = new VideoSessionViewModel((VideoSession)_model.RecordScreenManualVideoSession);

            Sites = new CommonAudioVideo_SessionSelectionStep_Sites((CommonAudioVideoDataModel)_model);
            Methods = new VideoSessionSelectionStep_Methods(_pickVideoSession, _saveAllVideoSession, _recordScreenAutoVideoSession, _recordScreenManualVideoSession);
        }

        public void Init()
        {
            Sites.Init();
            // Moves back to the first step after the sites step is prepared, so a reopened popup
            // does not resume on the methods step.
            CurrentVideoSelectionStep = VideoSelectionStep.Sites;
        }


        public VideoSelectionStep CurrentVideoSelectionStep
        {
            get { return _step; }
            set { SetAndNotify(ref _step, value, "CurrentVideoSelectionStep"); }
        }


        public CommonAudioVideo_SessionSelectionStep_Sites Sites
        {
            get;
            private set;
        }

        public VideoSessionSelectionStep_Methods Methods
        {
            get;
            private set;
        }

        public CaptureSession GetVideoSession(CaptureSessionMethod sessionType)
        {
            // Looks the session up on the data model on each call instead of returning one of the
            // wrapped view models.
            return ((CommonAudioVideoDataModel)_model).GetCaptureSession(sessionType);
        }
    }

    /// <summary>
    /// Read-only holder for the four session view models, which are shared with the popup model
    /// that created them.
    /// </summary>
    public class VideoSessionSelectionStep_Methods : BindableObject
    {
        VideoSessionViewModel _pickVideoSession;
        VideoSessionViewModel _saveAllVideoSession;
        VideoSessionViewModel _recordScreenAutoVideoSession;
        VideoSessionViewModel _recordScreenManualVideoSession;

        public VideoSessionSelectionStep_Methods(VideoSessionViewModel pickVideoSession, VideoSessionViewModel saveAllVideoSession, VideoSessionViewModel recordScreenAutoVideoSession, VideoSessionViewModel recordScreenManualVideoSession)
        {
            _pickVideoSession = pickVideoSession;
            _saveAllVideoSession = saveAllVideoSession;
            _recordScreenAutoVideoSession = recordScreenAutoVideoSession;
            _recordScreenManualVideoSession = recordScreenManualVideoSession;
        }

        public VideoSessionViewModel PickVideoSession
        {
            get { return _pickVideoSession; }
        }

        public VideoSessionViewModel SaveAllVideoSession
        {
            get { return _saveAllVideoSession; }
        }

        public VideoSessionViewModel RecordScreenAutoVideoSession
        {
            get { return _recordScreenAutoVideoSession; }
        }

        public VideoSessionViewModel RecordScreenManualVideoSession
        {
            get { return _recordScreenManualVideoSession; }
        }
    }
}
