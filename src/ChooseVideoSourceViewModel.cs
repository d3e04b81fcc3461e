/*
 * Wraps a capture video data model for the video-source chooser. It exposes a site factory, the
 * model's four capture sessions wrapped as view models, and the current selection step. The step
 * starts at Sites. It is reset to Sites, with site-hint monitoring restarted, at construction and
 * again each time the data model reports new session information.
 */
using System.Windows;

using Capture;
using ManagedInterfaces;
using CytaRo.TabCapture.Video.ViewModel;

namespace CytaRo
{
	public class ChooseVideoSourceViewModel : BindableObject
	{
		public ICaptureVideoDataModel VideoDataModel { get; private set; }
		public VideoSitesFactoryViewModel VideoSitesFactory { get; private set; }
		public VideoSessionSelectionStep_Methods Methods { get; private set; }

		public VideoSelectionStep CurrentVideoSelectionStep
		{
			get { return step; }
			set { SetAndNotify(ref step, value, nameof(CurrentVideoSelectionStep)); }
		}
		private VideoSelectionStep step = VideoSelectionStep.Sites;

		private VideoSessionViewModel pickVideoSession;
		private VideoSessionViewModel saveAllVideoSession;
		private VideoSessionViewModel recordScreenAutoVideoSession;
		private VideoSessionViewModel recordScreenManualVideoSession;

		/// <summary>
		/// The data model must be a CommonAudioVideoDataModel and each session a VideoSession, or
		/// the casts throw InvalidCastException.
		/// </summary>
		public ChooseVideoSourceViewModel(ICaptureVideoDataModel videoDataModel, IDomainRecognizer domainRecognizer, BrowserSelectionViewModel browserSelectionViewModel)
		{
			VideoDataModel = videoDataModel;
			((CommonAudioVideoDataModel)VideoDataModel).OnSessionInformationsReceived += DataModel_OnSessionInformationsReceived;

			pickVideoSession = new VideoSessionViewModel((VideoSession)videoDataModel.PickVideoSession);
			saveAllVideoSession = new VideoSessionViewModel((VideoSession)videoDataModel.SaveAllVideoSession);
			recordScreenAutoVideoSession = new VideoSessionViewModel((VideoSession)videoDataModel.RecordScreenAutoVideoSession);
			recordScreenManualVideoSession = new VideoSessionViewModel((VideoSession)videoDataModel.RecordScreenManualVideoSession);

			VideoSitesFactory = new VideoSitesFactoryViewModel(VideoDataModel, domainRecognizer, browserSelectionViewModel);
			Methods = new VideoSessionSelectionStep_Methods(pickVideoSession, saveAllVideoSession, recordScreenAutoVideoSession, recordScreenManualVideoSession);
			// Must stay after VideoSitesFactory is assigned, because initializing calls into the
			// factory.
			InitializeVideoSitesFactory();
		}

		private void DataModel_OnSessionInformationsReceived()
		{
			InitializeVideoSitesFactory();
		}

		public void InitializeVideoSitesFactory()
		{
			VideoSitesFactory.InitializeSiteHintsMonitoring();
			CurrentVideoSelectionStep = VideoSelectionStep.Sites;
		}

		/// <summary>
		/// Looks the session up on the concrete data model by method, not among the four wrapped
		/// sessions held here.
		/// </summary>
		public CaptureSession GetVideoSession(CaptureSessionMethod sessionType)
		{
			return ((CommonAudioVideoDataModel)VideoDataModel).GetCaptureSession(sessionType);
		}
	}
}
