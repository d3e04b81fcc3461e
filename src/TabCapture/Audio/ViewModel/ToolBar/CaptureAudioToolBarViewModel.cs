/*
 * Works out the audio toolbar's label text and the visibility of its cancel, new-recording, search
 * and stop-other-recordings controls. It reads the audio data model's active panel, recording
 * mode, downloading queue and active session, and writes the results to ToolBarModel for the view
 * to bind to. Nothing here watches the data model for changes, so the toolbar only changes when
 * UpdateToolBar is called. Each setter reads the model afresh and writes its own ToolBarModel
 * property. The video data model and domain recognizer are always null for this toolbar.
 */
using CytaRo.TabCapture.Shared.ViewModel;
using CytaRo.TabCapture.Audio.Commands.ToolBar;
using CytaRo.TabCapture.Audio.Model.ToolBar;
using Capture;
using ManagedInterfaces;
using BelsaTra.Utils;
using TormeraCapture.Shared.InternalRecording;
using System.Windows.Input;

namespace CytaRo.TabCapture.Audio.ViewModel.ToolBar
{
	public class CaptureAudioToolBarViewModel : CaptureToolBarViewModel
	{
		/// <summary>
		/// Set once in the constructor; every derived property and check below reads live state
		/// through it rather than caching values.
		/// </summary>
		private ICaptureAudioDataModel audioDataModel;


		public override ICaptureAudioDataModel AudioDataModel
		{ 
			get { return audioDataModel; }
		}


		/// <summary>
		/// Always null because this toolbar has only an audio model, so code using the base
		/// property must handle null.
		/// </summary>
		public override ICaptureVideoDataModel VideoDataModel
		{ 
			get { return null; }
		}


		/// <summary>
		/// The audio toolbar recognizes no links itself; the source views use the capture data
		/// model's recognizer.
		/// </summary>
		public override IDomainRecognizer DomainRecognizer
		{
			get { return null; }
		}


		public AudioSitesFactoryViewModel AudioSitesFactory { get; }


		public CaptureAudioToolBarModel ToolBarModel { get; }


		public CaptureAudioToolBarCommand ToolBarCommand { get;}


		public ICommand ToolBarSettingsRemoveAllFromQueueCommand { get; set; }


		public ICommand ToolBarSettingsRemoveAllFromListCommand { get; set; }


		public ICommand ToolBarSettingsOpenCaptureAudioSettingsDialogCommand { get; set; }


		/// <summary>
		/// Read through the data model on each access, so every check sees the queue as it is at
		/// that moment.
		/// </summary>
		private DownloadingQueueViewModel DownloadingQueue => AudioDataModel.DownloadingQueue;


		private CaptureRecordingModeSelector RecordingModeSelector => AudioDataModel.RecordingModeSelector;


		/// <summary>
		/// The command object receives the same data model and sites factory, so toolbar commands
		/// and these visibility checks act on one shared state.
		/// </summary>
		public CaptureAudioToolBarViewModel(ICaptureAudioDataModel audioDataModel, AudioSitesFactoryViewModel audioSitesFactory)
		{
			this.audioDataModel = audioDataModel;
			AudioSitesFactory = audioSitesFactory;

			ToolBarCommand = new CaptureAudioToolBarCommand(audioDataModel, audioSitesFactory);
			ToolBarModel = new CaptureAudioToolBarModel();
		}
		

		/// <summary>
		/// The five setters write separate ToolBarModel properties and only read the data model, so
		/// their order does not change the result.
		/// </summary>
		public override void UpdateToolBar()
		{
			SetToolBarLabelText();
			SetCancelButtonVisibility();
			SetNewRecordingButtonVisibility();
			SetSearchAreaVisibility();
			SetStopOtherRecordingsButtonVisibility();
		}


		/// <summary>
		/// Clearing the label first means any panel other than the recording panel shows an empty
		/// label. In tagging mode the label is always Recordings. In downloading mode it is Loading
		/// while the queue is DownloadingAndLoading, Recordings when the queue is empty, and
		/// QueueToLoad otherwise. Other modes show Recordings for a started session on a special
		/// site hint, and otherwise choose by queue emptiness.
		/// </summary>
		private void SetToolBarLabelText()
		{
			ToolBarModel.LabelText = "";
			if (AudioDataModel.ActivePanel == ActiveAudioPanel.ActiveAudioPanelRecordingPanel)
			{
				if (RecordingModeSelector.RecordingMode == CaptureRecordingMode.CaptureRecordingModeTagging)
					ToolBarModel.LabelText = GUIUtils.GetStringResource("CaptureAudio_CaptureAudioToolBarControl_Recordings_Text");
				else if (RecordingModeSelector.RecordingMode == CaptureRecordingMode.CaptureRecordingModeDownloading)
				{
					if (this.DownloadingQueue.GetQueueState() == QueueState.Queue_DownloadingAndLoading)
						ToolBarModel.LabelText = GUIUtils.GetStringResource("CaptureAudio_CaptureAudioToolBarControl_Loading_Text");
					else if (this.DownloadingQueue.IsQueueEmpty)
						ToolBarModel.LabelText = GUIUtils.GetStringResource("CaptureAudio_CaptureAudioToolBarControl_Recordings_Text");
					else
						ToolBarModel.LabelText = GUIUtils.GetStringResource("CaptureAudio_CaptureAudioToolBarControl_QueueToLoad_Text");
				}
				else
				{
					// The null check must come first, because the && operator then skips
					// IsSessionStarted and the site hint lookup, both of which dereference the
					// session.
					if ((AudioDataModel.ActiveSession is not null) && (AudioDataModel.ActiveSession.IsSessionStarted) && (IsRecordingCustomSiteHint(AudioDataModel.ActiveSession)))
						ToolBarModel.LabelText = GUIUtils.GetStringResource("CaptureAudio_CaptureAudioToolBarControl_Recordings_Text");
					else
					{
						if (this.DownloadingQueue.IsQueueEmpty)
							ToolBarModel.LabelText = GUIUtils.GetStringResource("CaptureAudio_CaptureAudioToolBarControl_Recordings_Text");
						else
							ToolBarModel.LabelText = GUIUtils.GetStringResource("CaptureAudio_CaptureAudioToolBarControl_QueueToLoad_Text");
					}
				}
			}
		}


		/// <summary>
		/// Cancel is hidden outside the recording panel and in tagging mode. In downloading mode it
		/// shows while loading or while items are queued; in other modes it shows only while
		/// loading.
		/// </summary>
		private void SetCancelButtonVisibility()
		{
			bool result = false;
			if (AudioDataModel.ActivePanel == ActiveAudioPanel.ActiveAudioPanelRecordingPanel &&
				RecordingModeSelector.RecordingMode != CaptureRecordingMode.CaptureRecordingModeTagging)
			{
				if (RecordingModeSelector.RecordingMode == CaptureRecordingMode.CaptureRecordingModeDownloading)
				{
					if (this.DownloadingQueue.GetQueueState() == QueueState.Queue_DownloadingAndLoading)
						result = true;
					else if (!this.DownloadingQueue.IsQueueEmpty)
						result = true;
				}
				else
				{
					if (this.DownloadingQueue.GetQueueState() == QueueState.Queue_DownloadingAndLoading)
						result = true;
				}
			}
			ToolBarModel.IsCancelButtonVisible = result;
		}


		/// <summary>
		/// In downloading mode the button shows only when nothing is loading and the queue is
		/// empty. For example, with two items queued and no loading, cancel shows and this button
		/// stays hidden.
		/// </summary>
		private void SetNewRecordingButtonVisibility()
		{
			bool result = false;
			if (AudioDataModel.ActivePanel == ActiveAudioPanel.ActiveAudioPanelRecordingPanel &&
				RecordingModeSelector.RecordingMode != CaptureRecordingMode.CaptureRecordingModeTagging)
			{
				if (RecordingModeSelector.RecordingMode == CaptureRecordingMode.CaptureRecordingModeDownloading)
				{
					if ((this.DownloadingQueue.GetQueueState() != QueueState.Queue_DownloadingAndLoading) && this.DownloadingQueue.IsQueueEmpty)
						result = true;
				}
				else if (this.DownloadingQueue.GetQueueState() != QueueState.Queue_DownloadingAndLoading)
					result = true;
			}
			ToolBarModel.IsNewRecordingButtonVisible = result;
		}


		/// <summary>
		/// Starts visible. On the recording panel with a session, it is hidden for a started
		/// special-site-hint session, or in tagging mode while a
		/// SoundRecordingWithTaggingAudioSession is recording.
		/// </summary>
		private void SetSearchAreaVisibility()
		{
			bool result = true;
			if (AudioDataModel.ActivePanel == ActiveAudioPanel.ActiveAudioPanelRecordingPanel && this.AudioDataModel.ActiveSession is not null)
			{
				if (!IsRecordingCustomSiteHint(AudioDataModel.ActiveSession))
				{
					if (RecordingModeSelector.RecordingMode == CaptureRecordingMode.CaptureRecordingModeTagging)
					{
						if ((AudioDataModel.ActiveSession is SoundRecordingWithTaggingAudioSession audioSession)
							&& audioSession.RecordingState == SoundRecordingState.SoundRecordingStateRecording)
							result = false;
					}
				}
				else
				{
					if (AudioDataModel.ActiveSession.IsSessionStarted)
						result = false;
				}
			}
			// This check applies on any panel: an internal recording that has left the Initialized
			// state hides the search area.
			if (result && audioDataModel.InternalRecording is InternalRecordingViewModel internalRecording && internalRecording.RecordingState != InternalRecordingState.Initialized)
				result = false;
			ToolBarModel.IsSearchAreaVisible = result;
		}


		/// <summary>
		/// Visible only for a started session of type Recording on the recording panel whose site
		/// source key is a special site hint; all other cases clear the flag.
		/// </summary>
		private void SetStopOtherRecordingsButtonVisibility()
		{
			if (AudioDataModel.ActivePanel == ActiveAudioPanel.ActiveAudioPanelRecordingPanel)
			{
				var session = AudioDataModel.ActiveSession;
				if (session is not null && session.Type == CaptureSessionMethod.CaptureSessionMethodRecording && AudioDataModel.ActiveSession.IsSessionStarted && IsRecordingCustomSiteHint(session))
				{
					ToolBarModel.IsStopOtherRecordingsVisible = true;
					return;
				}
			}
			ToolBarModel.IsStopOtherRecordingsVisible = false;
		}

		/// <summary>
		/// Dereferences CurrentSessionInfo, so callers check that the session is not null before
		/// calling this.
		/// </summary>
		private bool IsRecordingCustomSiteHint(CaptureSession session) => SpecialSiteHintSourceKey.IsAnyOfSpecialSiteHintSourceKeys(session.CurrentSessionInfo.SiteSourceKey);
	}
}
