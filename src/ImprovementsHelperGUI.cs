/*
 * Connects the improvement-job screens to the job business logic. After Initialize subscribes to
 * messenger messages and to media-library file changes, incoming requests become job parents.
 * These are filtered by edition permission, media kind and file extension, then either queued
 * directly or handed to a configuration window whose Finished event queues or starts them. Delete
 * and stop-all messages, and files removed from the library, are passed on to the business logic's
 * delete and stop operations. Static lookups map job types, improver parameters and stem types to
 * localized names, descriptions, icons and tile images by resource key.
 */
using TormeraComponents.Utils;
using TaskDialogInterop;
using TormeraComponents;
using TormeraComponents.MM;
using TormeraComponents.TaskDialogs;
using Dialog_API;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles;
using ImproveFiles.AI;
using ImproveFiles.AudioImprover;
using ImproveFiles.BoostSpeech;
using ImproveFiles.ColorImprover;
using ImproveFiles.Convert;
using ImproveFiles.LyricsSync;
using ImproveFiles.MultiplyFps;
using ImproveFiles.Normalize;
using ImproveFiles.SampleRate;
using ImproveFiles.StemSplitter;
using ImproveFiles.TestJob;
using ImproveFiles.UpscaleVideo;
using ManagedInterfaces;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CytaRo
{
    using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;

    public class ImprovementsHelperGUI
    {
        private ITormeraAction ledAction;

        /// <summary>
        /// Created when the type is first used. The class declares no constructor, so no handler is
        /// registered until Initialize runs.
        /// </summary>
        public static ImprovementsHelperGUI Instance { get; } = new ImprovementsHelperGUI();

        /// <summary>
        /// Reads IImproveFilesBs.Instance on every access instead of caching it, so each call sees
        /// whatever instance is current then.
        /// </summary>
        public static IImproveFilesBs BusinessLogic => IImproveFilesBs.Instance;

        /// <summary>
        /// The order is subscriptions first, then removal of temporary encoding profiles, then
        /// loading of previous sessions.
        /// </summary>
        public void Initialize()
        {
            // The method group OpenChooseJobWindow binds by message type: here to the overload for
            // adding files, and two lines below to the overload for changing jobs.
            Messenger.Default.Register<AddFilesToImproveMessage>(this, OpenChooseJobWindow);
            Messenger.Default.Register<AddAudiobookItemToImproveMessage>(this, AddAudioBookFilesToQueue);
            Messenger.Default.Register<ChangeJobMessage>(this, OpenChooseJobWindow);
            Messenger.Default.Register<DeleteJobsMessage>(this, OnDeleteJobsMessage);
            Messenger.Default.Register<StopAllJobsMessage>(this, OnStopAllJobsMessage);
            Messenger.Default.Register<AllowedPreviewSampleLengthsMessage>(this, OnAllowedPreviewSampleLengthsMessage);
            Messenger.Default.Register<StemTypeHeaderMessage>(this, OnStemTypeHeaderMessage);

            // Lets queued jobs be dropped when the library reports that their source or target
            // file has been removed.
            MMHolder.DataProvider.AddedOrRemovedFiles += MO_AddedOrRemovedFiles;

            EncodingProfilesDataModel.Instance.DeleteTemporaryProfiles();
            BusinessLogic.LoadPreviousSessions();
        }

        /// <summary>
        /// Deletes the given job parents, optionally after a Yes/No warning dialog. Source files on
        /// disk are always kept.
        /// </summary>
        private void OnDeleteJobsMessage(DeleteJobsMessage obj)
        {
            bool proceed = true;

            // Without a confirmation request the jobs are deleted right away; their source files
            // are kept.
            if (obj.AskForConfirmation)
            {
                TaskDialogOptions taskDlgOpts = new TaskDialogOptions();
                taskDlgOpts.MainInstruction = GUIUtils.GetStringResource("ImprovementUC_Commands_RemoveConfirmation");
                taskDlgOpts.CommonButtons = TaskDialogCommonButtons.YesNo;
                taskDlgOpts.MainIcon = TaskDialogIcon.Warning;
                var dlgRes = TaskDialog.Show(taskDlgOpts);

                // Only an explicit Yes counts as consent; No, or closing the dialog any other way,
                // leaves proceed false and nothing is deleted.
                proceed = dlgRes.Result == TaskDialogSimpleResult.Yes;
            }

            if (proceed)
            {
                // This handler is synchronous, so the delete task is given to TaskUtil.Exec
                // instead of being awaited.
                TaskUtil.Exec(BusinessLogic.DeleteJobs(obj.JobParents, deleteSourceFiles: false));
            }
        }

        /// <summary>
        /// Stops the whole queue through the view model's command, then, for one edition only,
        /// shows a purchase prompt for the neural-encoder feature.
        /// </summary>
        private void OnStopAllJobsMessage(StopAllJobsMessage obj)
        {
            // stop all jobs
            BusinessLogic.Vm.StopQueueCommand.Execute(null);

            // for Tormera Vision we must show the prebuy dialog - if this really is the Vision edition
            if (TormeraInfo.Instance.IsTormeraVisionEdition)
            {
                DialogAPI.Instance.ShowPreBuyDialog(preBuyNowFeatures.VIDEOEDITOR_BENEFIT_IMPROVE_FILES, EnumTormeraFeatures.TORMERAFEATURE_VISION_NEURAL_ENCODER, null);
            }
        }

        /// <summary>
        /// Request/reply message: the handler answers by writing into the message, which the sender
        /// reads back. ToList gives the caller its own list rather than the picker's collection.
        /// </summary>
        private static void OnAllowedPreviewSampleLengthsMessage(AllowedPreviewSampleLengthsMessage message)
        {
            message.AllowedLengths = VideoFramePicker.AllowedLengths.ToList();
        }

        /// <summary>
        /// Queues audiobook files straight away as audio conversions: no window is shown and
        /// isSecondStep is false. If the defaults hold no ConvertAudio entry, FirstOrDefault yields
        /// null and AddOrChangeJobs falls back to the audio default params.
        /// </summary>
        private async void AddAudioBookFilesToQueue(AddAudiobookItemToImproveMessage message)
        {
            // create Job parents from the files for which improvement should be done
            var jobParents = message.FilePaths.Select(JobFactory.Create).ToList();

            // The job handling is posted to the UI dispatcher because it may show dialogs and
            // build view models. The lambda is an async Action, so the outer await only waits for
            // dispatch, not for the jobs to be added.
            await UIDispatcher.BeginInvoke(new Action(async () =>
            {
                await AddOrChangeJobs(jobParents, ConfigJobVm.WindowType.None, false, Defaults.AllAudioParams.FirstOrDefault(p => p.Type == JobTypes.ConvertAudio));
            }));
        }

        /// <summary>
        /// Handles two kinds of request. With existing JobParents, it re-creates those jobs with
        /// their current settings and no window. Otherwise it builds new job parents from media
        /// files and paths, picks a window type, and reports the number of jobs taken in
        /// SuccessCount.
        /// </summary>
        private async void OpenChooseJobWindow(AddFilesToImproveMessage addFilesToImproveMessage)
        {
            // Playback in the shared item display and player is paused before any dialog or queue
            // change.
            TormeraComponents.ItemDisplayAndPlayerBusinessLogic.Pause();

            // This branch re-queues existing jobs: each one is deleted and replaced by a fresh
            // parent. It returns early, so SuccessCount is left unset.
            if (addFilesToImproveMessage.JobParents.Length > 0)
            {
                foreach (ImprovementJobParent jobParent in addFilesToImproveMessage.JobParents)
                {
                    // The delete is awaited before the replacement is added, so the old parent has
                    // left the queue before its successor enters it.
                    await BusinessLogic.DeleteJobs(new[] { jobParent }, deleteSourceFiles: false);

                    ImprovementJobParent newJobParent = JobFactory.Create(jobParent);

                    // The settings come from the old parent's children, which are still readable
                    // on the object after its deletion, one params entry per child.
                    await BusinessLogic.AddOrChangeJobs(new[] { newJobParent }, jobParent.Children.Select(j => j.ImproverData.Params));
                }

                return;
            }

            // Job creation runs on the thread pool. Media files come first, then plain paths, in
            // their original order.
            var jobParents = await Task.Run(() => addFilesToImproveMessage.MediaFiles.Select(JobFactory.Create).Concat(addFilesToImproveMessage.FilePaths.Select(JobFactory.Create)).ToList());

            // OpenChooseWindow false gives None, meaning queue directly. True gives ForceQueue
            // when ForceQueue is set and Select otherwise.
            var windowType = addFilesToImproveMessage.OpenChooseWindow
                ? addFilesToImproveMessage.ForceQueue
                    ? ConfigJobVm.WindowType.ForceQueue
                    : ConfigJobVm.WindowType.Select
                : ConfigJobVm.WindowType.None;

            int result = 0;

            // First attempt uses the preferred params as a second step, so an empty result shows
            // no message. For example, preferred audio params with only video files drop every job
            // and return 0. The fallback call below then takes the media kind from the first file
            // and may show the format message.
            IImproverParams preferableParams = addFilesToImproveMessage.AutoSelectImproverParams;
            if (preferableParams != null)
            {
                result = await AddOrChangeJobs(jobParents, windowType, true, preferableParams);
            }

            if (result == 0)
            {
                result = await AddOrChangeJobs(jobParents, windowType, false, null);
            }

            // The count covers jobs queued directly or handed to the window. It is set before, and
            // whatever happens, in the user's choice there.
            addFilesToImproveMessage.SuccessCount = result;
        }

        /// <summary>
        /// Requests whose IsVideoMode is null are ignored; the value itself is not read.
        /// ChangeParametersMode goes in as isSecondStep, which suppresses the invalid-format
        /// message and marks the window as a second step.
        /// </summary>
        private async void OpenChooseJobWindow(ChangeJobMessage changeJobTypeMessage)
        {
            if (changeJobTypeMessage.IsVideoMode != null)
            {
                await AddOrChangeJobs(changeJobTypeMessage.JobParents, ConfigJobVm.WindowType.Change, changeJobTypeMessage.ChangeParametersMode, null);
            }
        }

        /// <summary>
        /// Filters the jobs to one permitted media kind with matching extensions. It then queues
        /// them with a single params set (window type None) or opens the configuration window. It
        /// returns the number of surviving jobs, or 0 when none survive, the input is empty, or the
        /// WMV check refuses.
        /// </summary>
        private async Task<int> AddOrChangeJobs(IEnumerable<ImprovementJobParent> jobParents, ConfigJobVm.WindowType windowType, bool isSecondStep, IImproverParams paramsToUse = null)
        {
            var jobList = jobParents.ToList();
            // Kept so that InvalidFileCount can report how many jobs the filters removed.
            int initialCount = jobList.Count;

            if (initialCount == 0)
            {
                return 0;
            }

            // Formats are collected before filtering so the message can name files that were
            // rejected. ".mkv" becomes "MKV". A file without extension yields "", which forces the
            // generic multi-file message.
            List<string> fileFormats = jobList.Select(j => j.Source.FileExtension.TrimStart('.').ToUpperInvariant()).Distinct().ToList();

            // First filter: the edition must allow the job's media kind, and the extension must be
            // a video or audio extension matching that kind.
            jobList.RemoveAll(j => !TormeraInfo.Instance.isJobTypeAllowed(j.IsVideo) || !IsExtensionValidForImprovers(j.IsVideo, j.Source.FileExtension));

            // Media kind for the batch. Given params decide; otherwise the first surviving job
            // decides. With no params and no jobs left, this is false, meaning audio.
            bool isVideo = paramsToUse?.Type.IsVideo() ?? jobList.FirstOrDefault()?.IsVideo == true;

            // Second filter keeps only jobs of that kind. For example, [clip.mp4, song.mp3] with
            // no params keeps clip.mp4, because the first job is video, and drops song.mp3.
            jobList.RemoveAll(job => !((job.IsVideo && (paramsToUse?.Type.IsVideo() ?? jobList.FirstOrDefault()?.IsVideo == true))
                                    || (job.IsAudio && (paramsToUse?.Type.IsAudio() ?? jobList.FirstOrDefault()?.IsAudio == true))));

            // On a second step the caller handles the empty result, so no message is shown.
            if (jobList.Count == 0 && !isSecondStep)
            {
                TaskDialog.ShowMessage(fileFormats.Count == 1 && fileFormats[0].Length > 0
                        ? GUIUtils.GetFormatedStringResource("ImprovementUC_InvalidJobs_FileFormat_OneJob", fileFormats[0])
                        : GUIUtils.GetStringResource("ImprovementUC_InvalidJobs_FileFormat_MultiJobs"));
            }

            if (jobList.Count == 0)
            {
                return 0;
            }

            // The video or audio jobs view model supplies both the full params list for the window
            // and the default used when no params were passed.
            var availableParams = isVideo ? BusinessLogic.Vm.VideoJobsVm : BusinessLogic.Vm.AudioJobsVm;
            var allParams = availableParams.AllParams;

            paramsToUse ??= availableParams.DefaultParams;

            // Without a window, every job is queued with exactly one params set.
            if (windowType == ConfigJobVm.WindowType.None)
            {
                if (paramsToUse?.Type.IsAiFeature() == true)
                {
                    // AI features are refused when every file is WMV; a mixed batch passes. A
                    // refusal returns 0, which lets OpenChooseJobWindow retry without the
                    // preferred params.
                    if (!ValidateWmvFormat(jobList.Select(j => j.Source.FileExtension)))
                    {
                        return 0;
                    }
                }

                // add the job directly without config dialog
                await BusinessLogic.AddOrChangeJobs(jobList, new List<IImproverParams> { paramsToUse });
                return jobList.Count;
            }

            // The window receives only the surviving jobs, the full params list and the
            // preselected params.
            var viewModel = new ConfigJobVm(jobList, allParams, paramsToUse) { Type = windowType };

            if (isSecondStep)
            {
                // Ensures the preset params are selected when the view model preselected nothing.
                if (viewModel.SelectedParams.Count == 0 && paramsToUse != null)
                {
                    viewModel.SelectedParams.Add(paramsToUse);
                }

                viewModel.IsSecondStep = true;
                // For example, 5 files with 2 rejected give 3 jobs and an InvalidFileCount of 2.
                viewModel.InvalidFileCount = initialCount - jobList.Count;
            }

            // Declared as null first so the lambda can refer to itself when unsubscribing; the
            // handler acts only on the first Finished event.
            EventHandler<bool> onFinished = null;
            onFinished = async (sender, success) =>
            {
                var vm = (ConfigJobVm)sender;
                // Unsubscribed before anything else, so a repeated Finished cannot queue the same
                // jobs twice.
                vm.Finished -= onFinished;

                if (!success)
                {
                    return;
                }

                var jobParams = vm.SelectedParams.ToList();

                // Any NullImproverParams among the selection blocks the whole selection: a
                // not-implemented message names the job type, using the enum text when GetJobName
                // has no name, and nothing is queued.
                var notImplemented = jobParams.FirstOrDefault(p => p is NullImproverParams);
                if (notImplemented != null)
                {
                    TaskDialog.ShowMessage(GUIUtils.GetFormatedStringResource("ImprovementUC_JobNotImplementedMessage_Format", GetJobName(notImplemented.Type) ?? notImplemented.Type.ToString()));
                    return;
                }

                // Overwrite and target device from the window are copied onto every job before
                // either path below uses them.
                jobList.ForEach(j => j.Target.Overwrite = vm.Overwrite);
                jobList.ForEach(j => j.Target.Device = vm.TargetDevice);

                if (vm.ClosedWithDirectExecutionRequested)
                {
                    // Direct execution passes only the first job of the list, together with all
                    // selected params.
                    await IImproveFilesBs.Instance.StartImprovementJobDirectly(jobList[0], jobParams);
                }
                else
                {
                    await BusinessLogic.AddOrChangeJobs(jobList, jobParams.ToList());
                }
            };

            viewModel.Finished += onFinished;

            JobFrame.Show(viewModel);
            // Returns the job count without waiting for the user's choice; queueing happens later
            // in onFinished.
            return jobList.Count;
        }

        private bool IsExtensionValidForImprovers(bool isVideo, string fileExtension)
        {
            // A video job needs a video file extension, an audio job an audio file extension.
            return isVideo ? fileExtension.IsVideoFile() : fileExtension.IsAudioFile();
        }

        /// <summary>
        /// Request/reply message: fills in the localized stem name for the requested stem type.
        /// </summary>
        private static void OnStemTypeHeaderMessage(StemTypeHeaderMessage message)
        {
            message.LocalizedName = GetStemTypeName(message.StemType);
        }

        private void MO_AddedOrRemovedFiles(object sender, FileCollectionChangedEventArgs e)
        {
            // Acts only when the event is not an addition and lists at least one file.
            if (!e.AddedOrRemoved && e.Files.Any())
            {
                var deletedFilePaths = e.Files.Select(mf => mf.Path).ToHashSet();

                // A job parent matches if either its source or its target media file path is among
                // the removed paths, so a job missing one side can still match on the other.
                var deletedFileJobParents = BusinessLogic.Vm.AllJobParents
                    .Where(jp => deletedFilePaths.Contains(jp.Source.MediaFile?.Entity.Path) || deletedFilePaths.Contains(jp.Target.MediaFile?.Entity.Path));

                TaskUtil.Exec(BusinessLogic.DeleteJobs(deletedFileJobParents, deleteSourceFiles: false));
            }
        }

        /// <summary>
        /// Maps a job type to a resource key and looks up its localized header. Convert and
        /// ConvertAudio share one key, and the test types share two. Unmapped types return null,
        /// which callers such as the not-implemented message replace with the enum name.
        /// </summary>
        public static string GetJobName(JobTypes type)
        {
            string ressource = type switch
            {
                JobTypes.Upscale => "ImprovementUC_JobUpscale_Header",
                JobTypes.UpscaleAudio => "ImprovementUC_JobUpscaleAudio_Header",
                JobTypes.MultiplyFps => "ImprovementUC_JobAddFrames_Header",
                JobTypes.ColorImprover => "ImprovementUC_JobHDR_Header",
                JobTypes.DetectFaces => "ImprovementUC_JobDetectFaces_Header",
                JobTypes.RestoreFaces => "ImprovementUC_JobRestoreFaces_Header",
                JobTypes.BoostSpeech => "ImprovementUC_JobSpeechBoost_Header",
                JobTypes.Surround => "ImprovementUC_JobAddSurround_Header",
                JobTypes.AudioImprover => "ImprovementUC_JobAddAudioEffects_Header",
                JobTypes.AddSubtitles => "ImprovementUC_JobAddSubtitles_Header",
                JobTypes.StemSplitter => "ImprovementUC_JobStemSplitter_Header",
                JobTypes.LyricsSync => "ImprovementUC_JobLyricsSync_Header",
                JobTypes.Convert or JobTypes.ConvertAudio => "ImprovementUC_JobConvert_Header",
                JobTypes.Compress => "ImprovementUC_JobCompress_Header",
                JobTypes.Normalize => "ImprovementUC_JobNormalize_Header",
                JobTypes.TestJob or JobTypes.TestAiModelSource => "ImprovementUC_JobTest_Header",
                JobTypes.TestJob2 or JobTypes.TestAiModelTarget => "ImprovementUC_JobTest_Header2",

                _ => null
            };

            return ressource != null ? GUIUtils.GetStringResource(ressource) : null;
        }

        /// <summary>
        /// LyricsSync names are built from the media files of all given parents, so one name can
        /// reflect several songs. Every other type uses the fixed header.
        /// </summary>
        public static string GetJobName(JobTypes type, IEnumerable<ImprovementJobParent> jobParents)
        {
            if (type == JobTypes.LyricsSync)
            {
                return LyricsSyncDisplayName.GetName(jobParents.Select(j => j.Source.MediaFile?.Entity));
            }

            return GetJobName(type);
        }

        public static string GetLyricsSyncName(MediaFile mediaFile, string lyrics)
        {
            return LyricsSyncDisplayName.GetName(mediaFile, lyrics);
        }

        /// <summary>
        /// Returns the icon resource object for a job type, or null for unmapped types. Several
        /// types share one geometry: both face jobs use the crop icon, and all test types use one
        /// icon.
        /// </summary>
        public static object GetJobIcon(JobTypes type)
        {
            string resource = type switch
            {
                JobTypes.Upscale or JobTypes.UpscaleAudio => "ic_pathGeometry_improver_video_upscale",
                JobTypes.MultiplyFps => "ic_pathGeometry_improver_video_fps",
                JobTypes.ColorImprover => "ic_pathGeometry_improver_video_hdr",
                JobTypes.DetectFaces => "ic_pathGeometry_edit_crop",
                JobTypes.RestoreFaces => "ic_pathGeometry_edit_crop",
                JobTypes.BoostSpeech => "ic_pathGeometry_improver_video_speechboost",
                JobTypes.Surround => "ic_pathGeometry_platform_web",
                JobTypes.AudioImprover => "ic_pathGeometry_improver_audio_bitcrusher",
                JobTypes.AddSubtitles => "ic_pathGeometry_tab_mop_playlists",
                JobTypes.StemSplitter => "ic_pathGeometry_improver_audio_track_splitter",
                JobTypes.LyricsSync => "ic_pathGeometry_karaoke",
                JobTypes.Convert or JobTypes.ConvertAudio => "ic_pathGeometry_improver_convert",
                JobTypes.Compress => "ic_pathGeometry_view_fullscreenExit",
                JobTypes.Normalize => "ic_pathGeometry_improver_audio_normalize",
                JobTypes.TestJob or JobTypes.TestJob2 or JobTypes.TestAiModelSource or JobTypes.TestAiModelTarget => "ic_pathGeometry_audials",

                _ => null
            };

            return resource != null ? GUIUtils.GetResource(resource) : null;
        }

        /// <summary>
        /// Tile image resource per job type. Many types share the debug tile, while Convert and
        /// ConvertAudio use separate tiles. Unmapped types give null.
        /// </summary>
        public static object GetJobBitmapImage(JobTypes type)
        {
            string resource = type switch
            {
                JobTypes.Upscale => "improver_tile_upscaler",
                JobTypes.UpscaleAudio => "improver_tile_audio_enhance",
                JobTypes.MultiplyFps => "improver_tile_fps",
                JobTypes.ColorImprover => "improver_tile_hdr",
                JobTypes.DetectFaces => "improver_tile_debug",
                JobTypes.RestoreFaces => "improver_tile_debug",
                JobTypes.BoostSpeech => "improver_tile_boostspeech",
                JobTypes.Surround => "improver_tile_debug",
                JobTypes.AudioImprover => "improver_tile_debug",
                JobTypes.AddSubtitles => "improver_tile_debug",
                JobTypes.StemSplitter => "improver_tile_music_source_separator",
                JobTypes.LyricsSync => "improver_tile_lyrics_sync",
                JobTypes.Convert => "improver_tile_convert",
                JobTypes.ConvertAudio => "improver_tile_audio_convert",
                JobTypes.Compress => "improver_tile_debug",
                JobTypes.Normalize => "improver_tile_audio_normalize",
                JobTypes.TestJob or JobTypes.TestJob2 or JobTypes.TestAiModelSource or JobTypes.TestAiModelTarget => "improver_tile_debug",

                _ => null
            };

            return resource != null ? GUIUtils.GetResource(resource) : null;
        }

        /// <summary>
        /// Unlike GetJobName, this keeps Convert and ConvertAudio apart by giving them separate
        /// video and audio description keys. Unmapped types give null.
        /// </summary>
        public static string GetJobShortDescription(JobTypes type)
        {
            string ressource = type switch
            {
                JobTypes.Upscale => "ImprovementUC_JobUpscale_ShortDescription",
                JobTypes.UpscaleAudio => "ImprovementUC_JobUpscaleAudio_ShortDescription",
                JobTypes.MultiplyFps => "ImprovementUC_JobAddFrames_ShortDescription",
                JobTypes.ColorImprover => "ImprovementUC_JobHDR_ShortDescription",
                JobTypes.DetectFaces => "ImprovementUC_JobDetectFaces_ShortDescription",
                JobTypes.RestoreFaces => "ImprovementUC_JobRestoreFaces_ShortDescription",
                JobTypes.BoostSpeech => "ImprovementUC_JobSpeechBoost_ShortDescription",
                JobTypes.Surround => "ImprovementUC_JobAddSurround_ShortDescription",
                JobTypes.AudioImprover => "ImprovementUC_JobAddAudioEffects_ShortDescription",
                JobTypes.AddSubtitles => "ImprovementUC_JobAddSubtitles_ShortDescription",
                JobTypes.StemSplitter => "ImprovementUC_JobStemSplitter_ShortDescription",
                JobTypes.LyricsSync => "ImprovementUC_JobLyricsSync_ShortDescription",
                JobTypes.ConvertAudio => "ImprovementUC_JobConvert_ShortDescription_Audio",
                JobTypes.Convert => "ImprovementUC_JobConvert_ShortDescription_Video",
                JobTypes.Compress => "ImprovementUC_JobCompress_ShortDescription",
                JobTypes.Normalize => "ImprovementUC_JobNormalize_ShortDescription",
                JobTypes.TestJob or JobTypes.TestJob2 or JobTypes.TestAiModelSource or JobTypes.TestAiModelTarget => "ImprovementUC_JobTest_ShortDescription",

                _ => null
            };

            return ressource != null ? GUIUtils.GetStringResource(ressource) : null;
        }

        /// <summary>
        /// As with the name, LyricsSync descriptions depend on the media files of the given
        /// parents.
        /// </summary>
        public static string GetJobShortDescription(JobTypes type, IEnumerable<ImprovementJobParent> jobParents)
        {
            if (type == JobTypes.LyricsSync)
            {
                return LyricsSyncDisplayName.GetShortDescription(jobParents.Select(j => j.Source.MediaFile?.Entity));
            }

            return GetJobShortDescription(type);
        }

        /// <summary>
        /// Builds a one-line summary of job settings. It matches the concrete params class first,
        /// then falls back to the job type for classes without their own case, giving null for
        /// anything else.
        /// </summary>
        public static string GetJobDescription(IImproverParams jobParams)
        {
            // Default attributes for the type are read up front; only the sample-rate case uses
            // the bit depth and only the compress case uses the size.
            FileAttributeCollection.AudioAttributes audioAttributes = Defaults.GetAttributes(jobParams.Type).Audio;
            FileAttributeCollection.VideoAttributes videoAttributes = Defaults.GetAttributes(jobParams.Type).Video;

            // Upscale shows a resolution name only when a standard resolution matches Height and
            // Factor is not a whole number above 1. Otherwise it shows the factor: Factor 2 shows
            // "2"; Factor 1.5 with a matching height shows that resolution's name. The sample rate
            // is divided by 1000.0, so 48000 shows as 48.
            return jobParams switch
            {
                ImproveFiles.BoostSpeech.ImproverParams boostSpeechParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_SpeechBoost"), ImproveFiles.BoostSpeech.Improver.GetBoostLevel(boostSpeechParams.BoostMode)),

                ImproveFiles.UpscaleVideo.ImproverParams videoUpscaleParams =>
                    ((ImproveFiles.UpscaleVideo.VideoResolution.StandardResolutions.FirstOrDefault(r => r.Height == videoUpscaleParams.Height) is var res) &&
                        !(videoUpscaleParams.Factor > 1 && videoUpscaleParams.Factor.IsWholeNumber() || res == default)
                            ? string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Upscale_Video_TargetResolution"), res.Name)
                            : string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Upscale_Video_Factor"), videoUpscaleParams.Factor)),

                ImproveFiles.MultiplyFps.ImproverParams multiplyFpsParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_AddFrames"), multiplyFpsParams.FpsMultiply),

                ImproveFiles.Normalize.ImproverParams normalizeParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Normalize"), normalizeParams.NormalizeDbLevel),

                ImproveFiles.Convert.ImproverParams convertParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Convert"), EncodingProfilesDataModel.Instance[convertParams.ProfileName]?.EncodingProfileSettings?.EncodingProfileContainerFormat),

                ImproveFiles.SampleRate.ImproverParams sampleRateParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Upscale_Audio"),
                                                      ImproveFiles.SampleRate.ParamsEditorBs.GetSampleRate(sampleRateParams.PluginId) / 1000.0,
                                                      audioAttributes.BitDepth),

                ImproveFiles.StemSplitter.ImproverParams stemSplitterParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_StemSplitter"), string.Join(", ", stemSplitterParams.StemTypes.Keys.Select(GetStemTypeName))),

                ImproveFiles.LyricsSync.ImproverParams => GUIUtils.GetStringResource("ImprovementUC_JobDescription_LyricsSync"),

                ImproveFiles.TestJob.ImproverParams testJobParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_TestJob"), testJobParams.Duration),

                _ => jobParams.Type switch
                {
                    JobTypes.ColorImprover => GUIUtils.GetStringResource("ImprovementUC_JobDescription_HDR"),
                    JobTypes.DetectFaces => GUIUtils.GetStringResource("ImprovementUC_JobDescription_DetectFaces"),
                    JobTypes.RestoreFaces => GUIUtils.GetStringResource("ImprovementUC_JobDescription_RestoreFaces"),
                    JobTypes.Surround => GUIUtils.GetStringResource("ImprovementUC_JobDescription_AddSurround"),
                    JobTypes.AudioImprover => GUIUtils.GetStringResource("ImprovementUC_JobDescription_AudioEffects"),
                    JobTypes.AddSubtitles => GUIUtils.GetStringResource("ImprovementUC_JobDescription_AddSubtitles"),
                    JobTypes.Compress => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Compress"), videoAttributes.Size),

                    _ => null,
                }
            };
        }

        /// <summary>
        /// Lyrics-sync jobs are described by the name built from their own source media file rather
        /// than by their params.
        /// </summary>
        public static string GetJobDescription(ImprovementJob job)
        {
            if (job.Type == JobTypes.LyricsSync)
            {
                return LyricsSyncDisplayName.GetName(job.ImproverData.Source?.MediaFile?.Entity);
            }

            return GetJobDescription(job.Params);
        }

        /// <summary>
        /// Longer variant that adds the plugin name for upscale, frame multiplication and color
        /// jobs. When the plugin is not found, it falls back to GetJobDescription.
        /// </summary>
        public static string GetJobLongDescription(IImproverParams jobParams)
        {
            FileAttributeCollection.AudioAttributes audioAttributes = Defaults.GetAttributes(jobParams.Type).Audio;
            FileAttributeCollection.VideoAttributes videoAttributes = Defaults.GetAttributes(jobParams.Type).Video;

            // Unlike the short form, the type fallback here has no entries for ColorImprover,
            // DetectFaces or RestoreFaces. Those return null unless their params class matches a
            // case above.
            return jobParams switch
            {
                ImproveFiles.BoostSpeech.ImproverParams boostSpeechParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_SpeechBoost"), ImproveFiles.BoostSpeech.Improver.GetBoostLevel(boostSpeechParams.BoostMode)),

                ImproveFiles.UpscaleVideo.ImproverParams videoUpscaleParams =>
                    PluginManagerWrapper.Instance.FindPlugin(videoUpscaleParams.PluginId) is { } upscalePlugin
                        ? (((ImproveFiles.UpscaleVideo.VideoResolution.StandardResolutions.FirstOrDefault(r => r.Height == videoUpscaleParams.Height) is var res) && (!(videoUpscaleParams.Factor > 1 && videoUpscaleParams.Factor.IsWholeNumber() || res == default))
                            ? string.Format(GUIUtils.GetStringResource("ImprovementUC_LongJobDescription_Upscale_Video_TargetResolution"), res.Name, upscalePlugin.Name)
                            : string.Format(GUIUtils.GetStringResource("ImprovementUC_LongJobDescription_Upscale_Video_Factor"), videoUpscaleParams.Factor, upscalePlugin.Name)))
                        : GetJobDescription(jobParams),

                ImproveFiles.MultiplyFps.ImproverParams multiplyFpsParams => PluginManagerWrapper.Instance.FindPlugin(multiplyFpsParams.PluginId) != null
                                    ? string.Format(GUIUtils.GetStringResource("ImprovementUC_LongJobDescription_AddFrames"), multiplyFpsParams.FpsMultiply, multiplyFpsParams.VideoSpeed, PluginManagerWrapper.Instance.FindPlugin(multiplyFpsParams.PluginId).Name)
                                    : GetJobDescription(jobParams),

                ImproveFiles.ColorImprover.ImproverParams colorImprovementParams => PluginManagerWrapper.Instance.FindPlugin(colorImprovementParams.PluginId) != null
                                    ? string.Format(GUIUtils.GetStringResource("ImprovementUC_LongJobDescription_HDR"), PluginManagerWrapper.Instance.FindPlugin(colorImprovementParams.PluginId).Name)
                                    : GetJobDescription(jobParams),

                ImproveFiles.Normalize.ImproverParams normalizeParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Normalize"), normalizeParams.NormalizeDbLevel),

                ImproveFiles.Convert.ImproverParams convertParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_LongJobDescription_Convert"), EncodingProfilesDataModel.Instance[convertParams.ProfileName]?.EncodingProfileSettings?.EncodingProfileContainerFormat),

                ImproveFiles.SampleRate.ImproverParams sampleRateParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Upscale_Audio"),
                                                      ImproveFiles.SampleRate.ParamsEditorBs.GetSampleRate(sampleRateParams.PluginId) / 1000.0,
                                                      audioAttributes.BitDepth),

                ImproveFiles.StemSplitter.ImproverParams stemSplitterParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_StemSplitter"), string.Join(", ", stemSplitterParams.StemTypes.Keys.Select(GetStemTypeName))),

                ImproveFiles.LyricsSync.ImproverParams => GUIUtils.GetStringResource("ImprovementUC_JobDescription_LyricsSync"),

                ImproveFiles.TestJob.ImproverParams testJobParams => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_TestJob"), testJobParams.Duration),

                _ => jobParams.Type switch
                {
                    JobTypes.Surround => GUIUtils.GetStringResource("ImprovementUC_JobDescription_AddSurround"),
                    JobTypes.AudioImprover => GUIUtils.GetStringResource("ImprovementUC_JobDescription_AudioEffects"),
                    JobTypes.AddSubtitles => GUIUtils.GetStringResource("ImprovementUC_JobDescription_AddSubtitles"),
                    JobTypes.Compress => string.Format(GUIUtils.GetStringResource("ImprovementUC_JobDescription_Compress"), videoAttributes.Size),

                    _ => null,
                }
            };
        }

        /// <summary>
        /// Same lyrics-sync handling as the short description: the name comes from the job's source
        /// media file.
        /// </summary>
        public static string GetJobLongDescription(ImprovementJob job)
        {
            if (job.Type == JobTypes.LyricsSync)
            {
                return LyricsSyncDisplayName.GetName(job.ImproverData.Source?.MediaFile?.Entity);
            }

            return GetJobLongDescription(job.Params);
        }
        /// <summary>
        /// Two categories get separate video and audio texts, chosen by the type's IsVideo. Any
        /// category not listed throws NotImplementedException instead of returning null.
        /// </summary>
        public static string GetCategoryText(JobTypes type)
        {
            var category = type.GetCategory();
            bool isVideo = type.IsVideo();

            string ressource = category switch
            {
                JobCategories.ImproveQuality => isVideo
                                                    ? "ImprovementUC_JobCategory_ImproveQuality_Video"
                                                    : !isVideo
                                                        ? "ImprovementUC_JobCategory_ImproveQuality_Audio"
                                                        : null,

                JobCategories.Add => "ImprovementUC_JobCategory_ImproveSoundAndSubtitles",

                JobCategories.ChangeFormatAndSize => isVideo
                                                    ? "ImprovementUC_JobCategory_ChangeFormatAndSize_Video"
                                                    : !isVideo
                                                        ? "ImprovementUC_JobCategory_ChangeFormatAndSize_Audio"
                                                        : null,

                JobCategories.Debug => "ImprovementUC_JobCategory_Debug",

                _ => throw new NotImplementedException($"Job category '{category}' is not implemented yet"),
            };

            return GUIUtils.GetStringResource(ressource);
        }

        /// <summary>
        /// Only five stem types have their own names; every other value, including any added later,
        /// is labeled as accompaniment.
        /// </summary>
        public static string GetStemTypeName(eStemType stemType)
        {
            string resource = stemType switch
            {
                eStemType.Vocals => "StemSplitter_StemType_Vocals",
                eStemType.Drums => "StemSplitter_StemType_Drums",
                eStemType.Bass => "StemSplitter_StemType_Bass",
                eStemType.Piano => "StemSplitter_StemType_Piano",
                eStemType.Guitar => "StemSplitter_StemType_Guitar",

                _ => "StemSplitter_StemType_Accompaniment"
            };

            return GUIUtils.GetStringResource(resource);
        }

        /// <summary>
        /// Same mapping rule as GetStemTypeName: any stem type other than the five listed gets the
        /// accompaniment icon.
        /// </summary>
        public static object GetStemTypeIcon(eStemType stemType)
        {
            string resource = stemType switch
            {
                eStemType.Vocals => "ic_pathGeometry_karaoke",
                eStemType.Drums => "ic_pathGeometry_track_part_drums",
                eStemType.Bass => "ic_pathGeometry_track_part_bass",
                eStemType.Piano => "ic_pathGeometry_track_part_piano",
                eStemType.Guitar => "ic_pathGeometry_track_part_guitar",

                _ => "ic_pathGeometry_track_part_accompaniment"
            };

            return GUIUtils.GetResource(resource);
        }

        /// <summary>
        /// Switches to the video or audio improvements tab, then replaces the selection with the
        /// jobs whose source path equals the given path. String equality here is ordinal and
        /// case-sensitive.
        /// </summary>
        internal void ShowItemInQueue(string path, bool isVideo)
        {
            GUITabSelector.Instance.selectTab(isVideo ? TormeraTabViews.Video_Improvements : TormeraTabViews.Audio_Improvements);

            var jobsVm = isVideo ? BusinessLogic.Vm.VideoJobsVm : BusinessLogic.Vm.AudioJobsVm;
            jobsVm.SelectedJobs.SetAll(jobsVm.ImprovementJobs.Where(j => j.Source.FilePath == path));
        }

        internal void ExitAudioBookMode()
        {
            // Does nothing when the business logic or its view model is not available.
            if (BusinessLogic?.Vm != null)
            {
                // The flag is cleared later through DelayHelper, with the value 200, rather than
                // at once.
                DelayHelper.Delay(200, () =>
                {
                    BusinessLogic.Vm.IsAudiobookRippingMode = false;
                });
            }
        }

        /// <summary>
        /// Returns false without a dialog for an empty list. When every entry contains "wmv",
        /// ignoring case (so ".wmv" and "WMV" both match), it shows a full-version purchase dialog
        /// and returns false whichever button is pressed. A mixed list such as [".wmv", ".mp4"]
        /// returns true.
        /// </summary>
        public static bool ValidateWmvFormat(IEnumerable<string> fileFormats)
        {
            if (!fileFormats.Any())
            {
                return false;
            }

            if (fileFormats.All(ff => ff.Contains("wmv", StringComparison.InvariantCultureIgnoreCase)))
            {
                var taskDialogOptions = new TaskDialogOptions
                {
                    MainIcon = TaskDialogIcon.Huge_Important,
                    MainInstruction = GUIUtils.GetStringResource("VideoEditor_ForbiddenFeatures_FullVersionDialog_MainInstruction"),
                    SecondaryInstruction = GUIUtils.GetStringResource("VideoEditor_ForbiddenFeatures_FullVersionDialog_SecondaryInstruction"),
                    Content = GUIUtils.GetStringResource("VideoEditor_ForbiddenFeatures_FullVersionDialog_Content"),
                    CommonButtons = TaskDialogCommonButtons.Cancel | TaskDialogCommonButtons.Buy_Full_version,
                };

                TaskDialog.Show(taskDialogOptions);

                return false;
            }

            return true;
        }
    }
}
