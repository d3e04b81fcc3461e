/*
 * View model for the recording-with-tagging mini window. In its constructor it takes the data
 * model's tagging session, wires option, tag and command objects around it, and starts session
 * recording. The command object calls back into CallRecordingSpeedDialog and
 * CallOutputFormatDialog, and both use the linked mini window.
 */
using TormeraCapture.Audio.ViewModel.RecordingSession;
using CytaRo.EncodingProfiles;
using CytaRo.TabCapture.Audio.Commands;
using CytaRo.TabCapture.Audio.Commands.RecordingMiniWindow;
using CytaRo.TabCapture.Audio.View.RecordingMiniWindow;
using Capture;
using ManagedInterfaces;
using System.Windows;

namespace CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow
{
    public class RecordingWithTaggingMiniWindowViewModel : BindableObject
    {
        // Raw data model, never notify ViewModel for data changes
        public ICaptureAudioDataModel CaptureAudioModel { get; private set; }

        // ViewModel - Options
        public CaptureAudioSwitchOptionViewModel SwitchOptionViewModel { get; private set; }

        SoundRecordingWithTaggingAudioSession recordingWithTaggingAudioSession;
        public SoundRecordingWithTaggingAudioSession RecordingWithTaggingAudioSession
        {
            get { return recordingWithTaggingAudioSession; }
            private set { SetAndNotify(ref recordingWithTaggingAudioSession, value); }
        }

        public AudioInfoBoxController AudioInfoBox { get; private set; }

        public AudioSiteHintsSettingsManager SettingsManager { get; private set; }

        public SessionTagsViewModel SessionTags { get; private set; }

        public Window LinkedMiniWindow { get; private set; }

        public RecordingWithTaggingMiniWindowCommand Commands { get; private set; }

        /// <summary>
        /// Order matters: the session is assigned before the switch option view model, which
        /// receives it. Recording starts last, after every part the window binds to exists.
        /// </summary>
        public RecordingWithTaggingMiniWindowViewModel(ICaptureAudioDataModel captureAudioModel,
                                                       AudioSiteHintsSettingsManager settingsManager,
                                                       AudioInfoBoxController audioInfoBox,
                                                       Window linkedMiniWindow)
        {
            this.LinkedMiniWindow = linkedMiniWindow;

            this.CaptureAudioModel = captureAudioModel;

            this.RecordingWithTaggingAudioSession = captureAudioModel.SoundRecordingWithTaggingAudioSession;
            this.SettingsManager = settingsManager;
            this.AudioInfoBox = audioInfoBox;

            this.SwitchOptionViewModel = new CaptureAudioSwitchOptionViewModel(this.RecordingWithTaggingAudioSession, settingsManager, LinkedMiniWindow);

            // Tags are built from the data model rather than from the session directly.
            this.SessionTags = new SessionTagsViewModel(CaptureAudioModel);

            this.Commands = new RecordingWithTaggingMiniWindowCommand(this);

            this.RecordingWithTaggingAudioSession.StartCaptureSessionRecording();
        }


        /// <summary>
        /// The dialog receives this view model and the linked window; ShowDialog returns only after
        /// the dialog closes.
        /// </summary>
        public void CallRecordingSpeedDialog()
        {
            RecordingSpeedSelectionDialog dlg = new RecordingSpeedSelectionDialog(this, LinkedMiniWindow);
            bool? result = dlg.ShowDialog();
        }

        /// <summary>
        /// Opens the encoding profile change dialog, passing in the linked mini window.
        /// </summary>
        public void CallOutputFormatDialog()
        {
            ChangeEncodingProfile.OpenDialog(LinkedMiniWindow);
        }
    }
}
