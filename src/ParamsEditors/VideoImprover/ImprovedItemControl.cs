/*
 * Shows one improved item's local file inside a templated Image: a bitmap for pictures, or a VLC
 * player that renders video into the same Image. Every control shares one static
 * PlayerControllerType, which makes the original item's player the master and every other player a
 * slave. It keeps all of them at the same position, speed and play or pause state. A
 * FramesCollection merges the frame times of all loaded videos into one sorted list, which
 * CurrentFrame and frame stepping index into. Source updates are deferred through DelayHelper and
 * also run on visibility changes, so a control releases its player whenever it is hidden or its
 * path changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using TormeraBase.FFMpeg;
using TormeraComponents.Utils;
using GlobalPlayer;
using ImproveFiles;
using ImproveFiles.Preview;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo.ParamsEditors.VideoImprover
{
    [TemplatePart(Name = "Part_Image", Type = typeof(Image))]
    public class ImprovedItemControl : Control
    {
        public ImprovedItemControl()
        {
            // Binds SourcePath to the data context's LocalPath.
            SetBinding(SourcePathProperty, "LocalPath");
            // Hiding the control clears its source, and showing it loads the source again.
            IsVisibleChanged += (s, e) => UpdateSource();
        }

        /// <summary>
        /// Shared across all instances, so every visible control's player joins the same
        /// synchronized group.
        /// </summary>
        private readonly static PlayerControllerType playerController = new();

        public static IPlayerController PlayerController => playerController;

        #region dependency properties registration
        public string SourcePath
        {
            get { return (string)GetValue(SourcePathProperty); }
            set { SetValue(SourcePathProperty, value); }
        }

        public static readonly DependencyProperty SourcePathProperty =
            DependencyProperty.Register(nameof(SourcePath), typeof(string), typeof(ImprovedItemControl), new PropertyMetadata(null, (d, e) => (d as ImprovedItemControl).OnSourcePathChanged()));

        private void OnSourcePathChanged()
        {
            UpdateSource();
        }

        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        public static readonly DependencyProperty ErrorMessageProperty =
            DependencyProperty.Register(nameof(ErrorMessage), typeof(string), typeof(ImprovedItemControl));
        #endregion

        private Image image;
        private MediaPlayerWrapper mediaPlayerWrapper;

        private void UpdateSource()
        {
            // Deferred through DelayHelper, not run inline.
            DelayHelper.Delay(10, OnUpdateSource);
        }

        private async void OnUpdateSource()
        {
            try
            {
                // Does nothing until OnApplyTemplate has found the image part.
                if (image == null || mediaPlayerWrapper == null) return;
                image.Source = null;
                // Always releases the previous bitmap and player first, so a reload starts from an
                // empty state.
                mediaPlayerWrapper.ClearSource();

                string path = SourcePath;
                if (IsVisible && DataContext is ImprovedItemBase item && File.Exists(path))
                {
                    if (item.IsVideo)
                    {
                        // The original item's player becomes the master and any other item's
                        // player becomes a slave.
                        await mediaPlayerWrapper.SetSource(path, item.IsOriginal);
                    }
                    else
                    {
                        image.Source = new BitmapImage(new Uri(path));
                    }
                }
            }
            catch (Exception ex)
            {
                ImproverBase.Logger.ErrorExt(ex);
                ErrorMessage = GUIUtils.GetStringResource("ImproveVideo_PlayerError");
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Without a Part_Image child, no wrapper is created and OnUpdateSource stays a no-op.
            if (GetTemplateChild("Part_Image") is Image image)
            {
                this.image = image;

                mediaPlayerWrapper = new(image);
                // Errors reported by the wrapper surface through this control's ErrorMessage.
                SetBinding(ErrorMessageProperty, new Binding("ErrorMessage") { Source = mediaPlayerWrapper });
            }

            UpdateSource();
        }

        private class PlayerControllerType : BindableObject, IPlayerController
        {
            public FramesCollection Frames { get; } = new();

            public PlayerControllerType()
            {
                PlayCommand = new RelayCommand(OnPlay);
                PauseCommand = new RelayCommand(OnPause);

                OffsetFrameCommand = new RelayCommand<object>(o => OnOffsetFrame(System.Convert.ToInt32(o)));

                // Any change to the merged frame list is announced as AllFrames.
                Frames.Changed += (s, e) => Notify(nameof(AllFrames));
            }

            /// <summary>
            /// The master comes first, and a null master is filtered out.
            /// </summary>
            private List<IMediaPlayer> AllPlayers => new IMediaPlayer[] { master }.Concat(slaves).NotNull().ToList();

            private bool isPaused;
            public bool IsPaused
            {
                get => isPaused;
                set => SetAndNotify(ref isPaused, value);
            }

            public IList<double> AllFrames => Frames.JoinedFrames;

            private bool updatingCurrentFrame;

            private int currentFrame;
            public int CurrentFrame
            {
                get => currentFrame;
                set
                {
                    if (value != int.MinValue)
                    {
                        // Clamps to the valid frame range: with 5 frames, 7 becomes 4 and -1
                        // becomes 0. With no frames, the result is 0. int.MinValue is kept as is,
                        // and OnSetFrame then ignores it.
                        value = Math.Max(0, Math.Min(value, AllFrames.Count - 1));
                    }

                    // When the frame comes from polling the player, nothing is seeked, so the
                    // update does not feed back into the players.
                    if (SetAndNotify(ref currentFrame, value) && !updatingCurrentFrame)
                    {
                        OnSetFrame(value);
                    }
                }
            }

            public ICommand OffsetFrameCommand { get; }

            private void OnOffsetFrame(int count)
            {
                CurrentFrame += count;
            }

            private void OnSetFrame(int frameIndex)
            {
                // Moves every player to the time of the chosen frame. Out-of-range indices are
                // ignored.
                if (frameIndex >= 0 && frameIndex < AllFrames.Count)
                {
                    var newPosition = AllFrames[frameIndex];
                    AllPlayers.ToList().ForEach(c => SetPosition(c, newPosition));
                }
            }

            private int watchGeneration;

            /// <summary>
            /// Polls the master position every 20 ms on a worker thread and hands the update to the
            /// UI thread. The loop ends once IsPaused becomes true or a newer loop is started.
            /// </summary>
            private void StartWatchingCurrentFrame()
            {
                // Each call invalidates earlier loops, so only the newest one keeps polling.
                var generation = Interlocked.Increment(ref watchGeneration);
                Task.Run(() =>
                {
                    while (!IsPaused && generation == Volatile.Read(ref watchGeneration))
                    {
                        UIDispatcher.BeginInvokeIfNecessary_NoLog(OnUpdateCurrentFrame);
                        Thread.Sleep(20);
                    }
                });
            }

            private void OnUpdateCurrentFrame()
            {
                updatingCurrentFrame = true;
                try
                {
                    var currentTime = master?.CurrentPosition ?? 0;
                    // Picks the last frame whose time is not after the master's position. A
                    // negative index is clamped to 0 by the setter.
                    CurrentFrame = AllFrames.FindLastIndex(f => f <= currentTime);
                }
                finally
                {
                    updatingCurrentFrame = false;
                }
            }

            private double speedRatio = 1;
            private double outputVideoSpeedFactor = 1;

            public void SetSpeedRatio(double speed)
            {
                speedRatio = speed;
                // The effective speed is the product of both factors: 2 × 0.5 gives 1.
                var globalSpeed = speedRatio * outputVideoSpeedFactor;
                foreach (var p in AllPlayers)
                {
                    try
                    {
                        // Stopped players and players already at this speed are left alone. Each
                        // player's errors are logged separately, so one failing player does not
                        // stop the others.
                        if (p.PlaybackSpeed == globalSpeed || p.PlaybackState == PlaybackState.Stopped) continue;

                        p.PlaybackSpeed = globalSpeed;
                    }
                    catch (Exception e)
                    {
                        ImproverBase.Logger.ErrorExt(e);
                    }
                }
            }

            public void UpdateSpeedRatio()
            {
                SetSpeedRatio(speedRatio);
            }

            public void SetOutputVideoSpeedFactor(double outputVideoSpeedFactor)
            {
                this.outputVideoSpeedFactor = outputVideoSpeedFactor;
                UpdateSpeedRatio();
            }

            public ICommand PlayCommand { get; }

            public ICommand PauseCommand { get; }

            private void OnPlay()
            {
                // IsPaused is cleared before the watcher starts, because the polling loop exits
                // while it is set.
                IsPaused = false;
                // Slaves are moved to the master's position before playback starts.
                SyncPositions();
                PlayAll();
                StartWatchingCurrentFrame();
            }

            private void OnPause()
            {
                IsPaused = true;
                SyncPositions();
                PauseAll();
                // Polling stops once paused, so the frame index is refreshed one last time here.
                OnUpdateCurrentFrame();
            }

            private void PlayAll()
            {
                foreach (var p in AllPlayers)
                {
                    try
                    {
                        p.Play();
                    }
                    catch (Exception e)
                    {
                        ImproverBase.Logger.ErrorExt(e);
                    }
                }
            }

            private void PauseAll()
            {
                foreach (var p in AllPlayers)
                {
                    try
                    {
                        p.Pause();
                    }
                    catch (Exception e)
                    {
                        ImproverBase.Logger.ErrorExt(e);
                    }
                }
            }

            private void SyncPositions()
            {
                AllPlayers.ForEach(SyncPosition);
            }

            private void SyncPosition(IMediaPlayer player)
            {
                SetPosition(player, master?.CurrentPosition ?? 0);
            }

            private void SetPosition(IMediaPlayer player, double position)
            {
                try
                {
                    if (player != null)
                    {
                        player.CurrentPosition = position;
                        // A seek also restores the shared play or pause state on that player.
                        if (isPaused)
                            player.Pause();
                        else
                            player.Play();
                    }
                }
                catch (Exception e)
                {
                    ImproverBase.Logger.ErrorExt(e);
                }
            }

            private IMediaPlayer master;
            private readonly HashSet<IMediaPlayer> slaves = new();

            public void SetMaster(IMediaPlayer player)
            {
                master = player;
                // Completion of the master triggers the rewind of the whole group.
                player.Completed += OnMasterCompleted;
                if (IsPaused)
                {
                    player.Pause();
                    // A paused master starts at frame 0, which seeks every player to the first
                    // frame time if the index changes.
                    CurrentFrame = 0;
                }
                else
                {
                    StartWatchingCurrentFrame();
                    player.Play();
                }
            }

            public void AddSlave(IMediaPlayer player)
            {
                slaves.Add(player);

                // A new slave first jumps to the master's position, or to 0 when there is no
                // master.
                SyncPosition(player);

                if (IsPaused)
                    player.Pause();
                else
                    player.Play();
            }

            public void Remove(IMediaPlayer player)
            {
                if (player == master)
                {
                    // Unsubscribes so that a removed master no longer rewinds the group.
                    player.Completed -= OnMasterCompleted;
                    master = null;
                }
                else
                {
                    slaves.Remove(player);
                }
            }

            private void OnMasterCompleted(object sender, EventArgs e)
            {
                UIDispatcher.BeginInvoke(() =>
                {
                    // Runs on the UI thread. Every player goes back to 0 and keeps the current
                    // play or pause state.
                    AllPlayers.ForEach(c => SetPosition(c, 0));
                });
            }
        }

        private class MediaPlayerWrapper : BindableObject
        {
            private string path;

            private string errorMessage;
            public string ErrorMessage
            {
                get => errorMessage;
                set => SetAndNotify(ref errorMessage, value);
            }

            private readonly Image image;

            public MediaPlayerWrapper(Image image)
            {
                this.image = image;
            }

            private IMediaPlayer mediaPlayer;

            public async Task SetSource(string path, bool isOriginal)
            {
                // A player is already attached, so ClearSource has to run before a new source is
                // taken.
                if (mediaPlayer != null) return;

                this.path = path;

                // The frame times are requested before loading, so stepping can cover this file.
                playerController.Frames.Add(path);

                // Muted player that renders into the control's image.
                IMediaPlayer player = new Vlc.VlcPlayerCore(image) { Volume = 0 };
                // Stored before awaiting, so a ClearSource during loading can detach this player.
                mediaPlayer = player;
                await player.LoadAsync(path);

                // The source was cleared or replaced while loading, so this player is not registered.
                if (mediaPlayer != player)
                {
                    player.Stop();
                    return;
                }

                if (isOriginal)
                    playerController.SetMaster(mediaPlayer);
                else
                    playerController.AddSlave(mediaPlayer);

                // Keeps the extension uppercase without the dot: "clip.webm" gives "WEBM".
                extension = Path.GetExtension(path)?.ToUpper().TrimStart('.');
                mediaPlayer.ErrorOccurred += OnMediaFailed;
            }

            private string extension;

            public void ClearSource()
            {
                if (mediaPlayer == null) return;

                mediaPlayer.ErrorOccurred -= OnMediaFailed;

                // Unhooks, stops and deregisters the player, then drops its frame times from the
                // merged list.
                mediaPlayer.Stop();

                playerController.Remove(mediaPlayer);

                playerController.Frames.Remove(path);

                mediaPlayer = null;
            }

            private void OnMediaFailed(object sender, Exception e)
            {
                // Only a FileNotFoundException for a WEBM file sets a message. Other failures
                // leave ErrorMessage unchanged.
                if (e is FileNotFoundException
                    && extension == "WEBM")
                {
                    ErrorMessage = GUIUtils.GetFormatedStringResource("ImproveVideo_MediaPlayer_FileOpenError_StringFormat",
                         extension);
                }
            }
        }

        private class FramesCollection
        {
            /// <summary>
            /// Frame times in seconds, keyed by file path.
            /// </summary>
            private readonly Dictionary<string, List<double>> allFrames = new();
            public List<double> JoinedFrames { get; private set; } = new();

            public event EventHandler Changed;

            public async void Add(string path)
            {
                // A path already present is not probed again.
                if (allFrames.ContainsKey(path)) return;

                var videoInfo = await Task.Run(() => FFMpegHelper.GetVideoInfo(path));
                if (videoInfo == null) return;
                var frameRate = videoInfo.DefaultVideo?.Framerate ?? 0.0;
                var numberOfFrames = videoInfo.DefaultVideo?.NumberOfFrames ?? 0;
                if (frameRate > 0 && numberOfFrames > 0)
                {
                    // Frame i starts at i / frameRate: at 25 fps with 4 frames, that gives 0,
                    // 0.04, 0.08 and 0.12.
                    allFrames[path] = Enumerable.Range(0, numberOfFrames).Select(i => i / frameRate).ToList();
                }

                // The merged list is rebuilt even when probing gave no frames.
                DelayHelper.Delay(200, UpdateJoinedFrames);
            }

            public void Remove(string path)
            {
                if (allFrames.Remove(path))
                {
                    DelayHelper.Delay(200, UpdateJoinedFrames);
                }
            }

            public void Clear()
            {
                allFrames.Clear();
                // Replaces the merged list without raising Changed.
                JoinedFrames = new();
            }

            private async Task UpdateJoinedFrames()
            {
                // The dictionary is flattened on the calling thread, and only the sort and merge
                // run on a worker.
                var frames = allFrames.Values.SelectMany(l => l).ToList();
                var joined = await Task.Run(() => BuildJoinedFrames(frames));
                JoinedFrames = joined;
                Changed?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// Builds a sorted list of distinct frame times by binary-search insertion. A time
            /// closer than 0.0001 s to a neighbour already in the list is dropped. At 25 and 30
            /// fps, 0.04 and 0.0333 both stay, while 0.2, which is frame 5 of one video and frame 6
            /// of the other, is kept once.
            /// </summary>
            private static List<double> BuildJoinedFrames(List<double> allFrames)
            {
                const double posEpsilon = 0.0001;
                var result = new List<double>(allFrames.Count);
                var comparer = Comparer<double>.Default;
                foreach (var pos in allFrames)
                {
                    var index = result.BinarySearch(pos, comparer);
                    // An exact match, which gives a non-negative index, is skipped as well.
                    if (index < 0)
                    {
                        index = ~index; // reverse to received insertion position
                        if (index > 0 && Math.Abs(result[index - 1] - pos) < posEpsilon) continue;
                        if (index < result.Count && Math.Abs(result[index] - pos) < posEpsilon) continue;

                        result.Insert(index, pos);
                    }
                }
                return result;
            }
        }
    }
}
