/*
 * View model for the internet recording mini window. In its constructor it takes the data model's
 * internet recording session, builds the window's command object and starts session recording.
 */
using CytaRo.TabCapture.Audio.Commands.RecordingMiniWindow;
using CytaRo.TabCapture.Audio.View.RecordingMiniWindow;
using Capture;
using ManagedInterfaces;
using System.Windows;

namespace CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow
{
    public class InternetRecordingMiniWindowViewModel : BindableObject
    {
        Window linkedMiniWindow;

        // Raw data model, never notify ViewModel for data changes
        public ICaptureAudioDataModel CaptureAudioModel { get; private set; }

        // ViewModel - Options
        public CaptureAudioSwitchOptionViewModel SwitchOptionViewModel { get; private set; }

        InternetRecordingAudioSession internetRecordingSession;
        /// <summary>
        /// Assigned through SetAndNotify, so the change goes through the base class's notification
        /// path.
        /// </summary>
        public InternetRecordingAudioSession InternetRecordingSession
        {
            get { return internetRecordingSession; }
            private set { SetAndNotify(ref internetRecordingSession, value); }
        }  

        InternetRecordingMiniWindowCommand internetRecordingCommand;
        public InternetRecordingMiniWindowCommand Commands
        {
            get { return internetRecordingCommand; }
            private set { SetAndNotify(ref internetRecordingCommand, value); }
        }

        /// <summary>
        /// Constructing this view model starts session recording, and the command is created first,
        /// so it already exists when recording begins.
        /// </summary>
        public InternetRecordingMiniWindowViewModel(ICaptureAudioDataModel captureAudioModel, Window linkedMiniWindow)
        {
            this.linkedMiniWindow = linkedMiniWindow;

            this.CaptureAudioModel = captureAudioModel;

            // The session comes from the data model, so this view model works on that same session
            // instance.
            InternetRecordingSession = captureAudioModel.InternetRecordingAudioSession;
            this.Commands = new InternetRecordingMiniWindowCommand(this);

            this.InternetRecordingSession.StartCaptureSessionRecording();
        }
    }
}
