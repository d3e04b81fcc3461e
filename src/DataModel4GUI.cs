/*
 * Fixed data for the GUI: a capture core item that carries only an id and a description, and an
 * in-memory ICaptureVideoConfig. The config's constructor fills set defaults, such as an
 * advertisement max duration of 35 and an ascending sort by ripping status. Its two
 * queued-recording testing values are read-only answers.
 */
using System;
using System.Windows;
using CaptureCore;
using ManagedInterfaces;
using TormeraComponents;
using Capture;

namespace CytaRo
{
	internal class CaptureCoreItem_Design : CaptureCoreItem
	{
		public CaptureCoreItem_Design(int id, String description) : base (id)
		{
			// dummy
			Description = description;
		}
	}

	internal class CaptureVideoConfig_Design : ICaptureVideoConfig
	{
		public CaptureVideoConfig_Design()
		{
			VideoCaptureAdvertisementMaxDuration = 35;
			DebugHotKeysEnabled = false;
			AvoidAutoRecordVideoCaptureAdvertisements = true;
			DontShowAverageRamForVideoRecordingDialog = true;
            ItemsSortOrder = new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.RippingStatus, CaptureVideoSortOrder.EDirection.Ascending);
            ShowFilterBar = true;
            VSyncAnalysis = false;
			IgnoreRamRequirementsToStartRecording = true;
            // LastSelectedBrowserId, PreselectedBrowserId and VideoRecordingWithTaggingSettings
            // are not set here and stay null, while this path starts empty.
            QueuedRecordingStorageFilePath = String.Empty;
        }

		public bool AvoidAutoRecordVideoCaptureAdvertisements { get; set; }
		public bool DebugHotKeysEnabled { get; set; }
		public bool DontShowAverageRamForVideoRecordingDialog { get; set; }
		public bool IgnoreRamRequirementsToStartRecording { get; set; }
		public CaptureVideoSortOrder ItemsSortOrder { get; set; }
        public bool ShowFilterBar { get; set; }
        public int VideoCaptureAdvertisementMaxDuration { get; set; }
		public bool VSyncAnalysis { get; set; }
        public String QueuedRecordingStorageFilePath { get; set; }
        public String LastSelectedBrowserId { get; set; }
        public bool AlwaysUseSelectedBrowser { get; set; }
        /// <summary>
        /// These two properties have no setter, so testing always reports off and the time per
        /// track is always 60.
        /// </summary>
        public bool QueuedRecordingTestingEnabled { get { return false; } }
        public int QueuedRecordingTestingTimePerTrack { get { return 60; } }
        public string VideoRecordingWithTaggingSettings { get; set; }
        public bool DoNotShowRAMLimitsWarningAgain { get; set; }
        public bool FirefoxForceFullHDAddonInstalled { get; set; }
        public string PreselectedBrowserId { get; set; }
    }
}
