/*
 * Builds the video capture tab's view-model graph from one capture data model. It takes the video
 * data model from it, creates the site-hint, settings, browser, source-choice, recording,
 * interceptor and toolbar view models, and passes shared instances between them. It then registers
 * several of these objects back on the video data model and on process-wide singletons, so
 * construction has effects beyond this object. Order matters, because later constructors receive
 * objects built on earlier lines.
 */
using System;
using TormeraCapture;
using TormeraCapture.Shared;
using TormeraCapture.Shared.AudioVideoRecording.Model;
using TormeraCapture.Shared.DownloadLinks;
using TormeraCapture.Shared.InternalRecording;
using TormeraCapture.Shared.Search;
using TormeraCapture.Shared.SiteHint;
using TormeraCapture.Shared.Interfaces.MiniWindow;
using TormeraCapture.Video.ViewModel.VideoRecording;
using TormeraComponents;
using CytaRo.TabCapture.Video.Commands;
using CytaRo.TabCapture.Video.Commands.ToolBar;
using CytaRo.TabCapture.Video.Model.ToolBar;
using CytaRo.TabCapture.Video.View.VideoRecording;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using CytaRo.TabCapture.Video.ViewModel.ToolBar;
using ManagedInterfaces;
using MediaManager.ViewModel;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.ViewModel
{
    public sealed class CaptureVideoBaseViewModel
    {
        public Capture.ICaptureDataModel CaptureDataModel { get; }

        public CaptureVideoDataModelBase CaptureVideoDataModel { get; }

        public VideoQueuedRecordingViewModel VideoQueuedRecording { get; }

        public VideoSiteHintsSettingsManager SettingsManager { get; }

        public SiteHintManager SiteHintManager { get; }

        public VideoRecordingOperation VideoRecording { get; }

        public VideoRecordingWindowsViewModel VideoRecordingWindows { get; }

        public ChooseVideoSourceViewModel ChooseVideoSource { get; }

        public InternalVideoRecordingViewModel InternalRecording { get; }

        public DirectVideoLinkInterceptor DirectLinkInterceptor { get; }

        public BrowserSelectionViewModel SelectedBrowsers { get; }

        public CaptureVideoToolBarViewModel ToolBarViewModel { get; }

        public CaptureVideoBaseCommands VideoBaseCommands { get; }

        public CaptureVideoBaseViewModel(Capture.ICaptureDataModel captureDataModel)
        {
            CaptureDataModel = captureDataModel;
            // The video data model must derive from CaptureVideoDataModelBase, because the `as`
            // cast yields null otherwise and the following lines dereference the result.
            CaptureVideoDataModel = captureDataModel.VideoDataModel as CaptureVideoDataModelBase;
            SiteHintManager = new SiteHintManager(CaptureVideoDataModel);
            // SettingsManager is shared by InternalRecording, VideoRecordingWindows and
            // VideoRecording below, so it has to be built before them.
            SettingsManager = new VideoSiteHintsSettingsManager(CaptureVideoDataModel, PluginDialogsManager.Instance.PluginsViewModel);
            SelectedBrowsers = new BrowserSelectionViewModel(CaptureVideoDataModel.Config);
            VideoQueuedRecording = CaptureVideoDataModel.QueuedMode;
            // ChooseVideoSource must exist before the toolbar and the base commands, because both
            // take its VideoSitesFactory.
            ChooseVideoSource = new ChooseVideoSourceViewModel(CaptureVideoDataModel, CaptureDataModel.DomainRecognizer, SelectedBrowsers);
            InternalRecording = new InternalVideoRecordingViewModel(CaptureDataModel, SettingsManager);
            VideoRecordingWindows = new VideoRecordingWindowsViewModel(CaptureDataModel, SettingsManager);
            // VideoRecording depends on InternalRecording, and DirectLinkInterceptor then depends
            // on VideoRecording, which fixes this order.
            VideoRecording = new VideoRecordingOperation(CaptureDataModel, PluginDialogsManager.Instance.PluginsViewModel, InternalRecording, SettingsManager);
            ToolBarViewModel = new CaptureVideoToolBarViewModel(CaptureVideoDataModel, ChooseVideoSource.VideoSitesFactory);
            DirectLinkInterceptor = new DirectVideoLinkInterceptor(CaptureVideoDataModel, VideoRecording);

            // These objects are built from the data model, so they cannot be passed to its
            // constructor and are handed back through setters instead.
            CaptureVideoDataModel.SetSiteHintManager(SiteHintManager);
            CaptureVideoDataModel.SetPluginsManager(PluginDialogsManager.Instance.PluginsViewModel);
            CaptureVideoDataModel.SetCaptureOperation(VideoRecording);
            CaptureVideoDataModel.SetInternalRecording(InternalRecording);
            // A factory method is passed instead of a window, so a new VideoRecordingWindow is
            // created each time the operation asks for one.
            VideoRecording.SetRecordingOperationEvents(GetVideoRecordingWindow);

            // Process-wide singletons are pointed at this tab's data model and search handler.
            DirectLinkDownloader.Instance.SetVideoDataModel(CaptureVideoDataModel);
            SearchInfoHolder.Instance.SetVideoSearchHandler(new VideoSearchInfoHandler(CaptureDataModel));

            VideoBaseCommands = new CaptureVideoBaseCommands(CaptureVideoDataModel, ChooseVideoSource.VideoSitesFactory, InternalRecording);
            // The deletion handler is attached only when the communicator accepts these sources;
            // the event is reached through the type name, so the subscription is not tied to this
            // object's lifetime.
            if (TormeraCaptureCommunicator.Instance.SetCommunicationSources(CaptureDataModel))
            {
                CommandsCenterBase.DeletingFiles += new Action<System.Collections.Generic.List<FileVm>>(TormeraCaptureCommunicator.Instance.FilesDeletedFromMediaOrganizer);
            }
        }

        private IAudioVideoRecordingWindow GetVideoRecordingWindow()
        {
            return new VideoRecordingWindow(VideoRecording);
        }
    }
}
