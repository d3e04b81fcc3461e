/*
 * Code-behind for a WPF player control bar bound to the shared GlobalPlayerControlsDataModel
 * instance, which drives playback through PlayerControlCommands. A 500 ms dispatcher timer copies
 * the player's position onto a slider whose value is a percentage of total time. Mouse and drag
 * handlers share the flags justClicking, isDragging, pausedBySeek and needsSeekAtUnpause, so the
 * timer does not overwrite the user's input and seeks can wait on players that cannot seek while
 * paused. A popup shows a video frame preview under the mouse, and buttons switch fullscreen,
 * detached or embedded modes, the equalizer, subtitles and Airplay targets.
 */
using TormeraComponents;
using CytaRo.VideoEditor;
using GlobalPlayer;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CytaRo
{
    public partial class SFEPlayerControls : Grid
    {
        /// <summary>
        /// Created and started in the constructor; each tick may move the slider to the player's
        /// current position.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer positionSliderTimer;
        /// <summary>
        /// Set when the slider is pressed while not paused, and cleared on release or mouse leave.
        /// While it is set, the timer leaves the slider alone so the clicked value is not
        /// overwritten.
        /// </summary>
        private bool justClicking;
        /// <summary>
        /// Records that a drag paused playback, so DragCompleted knows it must resume it.
        /// </summary>
        private bool pausedBySeek;
        /// <summary>
        /// Set at drag start and cleared only at background priority after DragCompleted, so a
        /// MouseLeftButtonUp handled before then does not send a second seek.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Records a slider move made while paused on a player that cannot seek while paused;
        /// buttonPauseOrStop_Click sends that seek later.
        /// </summary>
        private bool needsSeekAtUnpause;
        /// <summary>
        /// Time of the last seek command. When the player model asks for it, the timer ignores
        /// player positions until minIntervalSinceLastSeek has passed.
        /// </summary>
        private DateTime? lastSeekCommandTime;
        private GlobalPlayerControlsDataModel dataModel = GlobalPlayerControlsDataModel.Instance;
        private TimeSpan minIntervalSinceLastSeek = new TimeSpan(0, 0, 2);

        public SFEPlayerControls()
        {
            using (new HpcHelperNET(nameof(SFEPlayerControls) + ".ctor"))
            using (new ScopedTraceNETSafe($"{nameof(SFEPlayerControls)}.ctor", this))
            {
                using (new ScopedTraceNETSafe($"{nameof(SFEPlayerControls)}.InitializeComponent", this))
                using (new ScopedTraceNETSafe("InitializeComponent", this))
                {
                    InitializeComponent();
                }
                // Binds the XAML to the shared model instance, not to a per-control model.
                this.DataContext = dataModel;


                PlayingStateConverter.Text_Buffering = GUIUtils.GetStringResource("PlayingState_Buffering");
                PlayingStateConverter.Text_Paused = GUIUtils.GetStringResource("PlayingState_Paused");
                PlayingStateConverter.Text_PlayingError = GUIUtils.GetStringResource("PlayingState_PlaybackError");

                //create position timer
                positionSliderTimer = new System.Windows.Threading.DispatcherTimer();
                // The slider can lag the real position by up to this interval.
                positionSliderTimer.Interval = TimeSpan.FromMilliseconds(500);
                positionSliderTimer.Tick += new EventHandler(positionSliderTimer_Tick);
                positionSliderTimer.Start();

                // Registered with handledEventsToo set to true, because Slider marks left-button
                // events as handled and these handlers would otherwise not run.
                this.sliderPosition.AddHandler(Slider.MouseLeftButtonDownEvent, new MouseButtonEventHandler(sliderPosition_MouseLeftButtonDown), true);
                this.sliderPosition.AddHandler(Slider.MouseLeftButtonUpEvent, new MouseButtonEventHandler(sliderPosition_MouseLeftButtonUp), true);

                this.sliderPosition.AddHandler(Slider.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(sliderPosition_PreviewMouseLeftButtonDown), true);
                this.sliderPosition.AddHandler(Slider.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(sliderPosition_PreviewMouseLeftButtonUp), true);
                this.sliderPosition.MouseLeave += sliderPosition_MouseLeave;

                // Runs after InitializeComponent, because it uses the named ThumbnailControl and
                // FrameToolTip elements.
                InitializeThumbnailControl();
            }
        }

        //---------------Position - Start-------------------------
        private void sliderPosition_MouseLeave(object sender, MouseEventArgs e)
        {
            justClicking = false;
        }
        private void sliderPosition_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only while playing or buffering, because the timer already skips every tick while
            // paused.
            if (this.dataModel.CurrentPlayerDataModel.PlayingState != PlayingStateType.Paused)
            {
                justClicking = true;
            }
        }
        private void sliderPosition_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }


        private void sliderPosition_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            justClicking = false;
        }
        private void sliderPosition_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Handles a click on the track that is not part of a drag. On a paused player that
            // cannot seek while paused, only the shown time changes and the seek is deferred;
            // otherwise the seek is sent now.
            if (!this.isDragging)
            {
                if (dataModel.CurrentPlayerDataModel.PlayingState == PlayingStateType.Paused &&
                    !this.dataModel.getCurrentItemPlayer().CanSeekWhilePaused)
                {
                    this.needsSeekAtUnpause = true;
                    UpdateTimeBySlider();
                }
                else
                {
                    seekToPosition();
                }
            }
        }

        public static readonly DependencyProperty IsDetachedProperty = DependencyProperty.Register("IsDetached", typeof(Boolean), typeof(SFEPlayerControls), new FrameworkPropertyMetadata(false));

        public bool IsDetached
        {
            get { return (bool)GetValue(IsDetachedProperty); }
            set { SetValue(IsDetachedProperty, value); }
        }

        public static readonly DependencyProperty IsFullScreenProperty = DependencyProperty.Register("IsFullScreen", typeof(Boolean), typeof(SFEPlayerControls), new FrameworkPropertyMetadata(false));

        public bool IsFullScreen
        {
            get { return (bool)GetValue(IsFullScreenProperty); }
            set { SetValue(IsFullScreenProperty, value); }
        }
        private void sliderPosition_DragStarted(object sender, DragStartedEventArgs e)
        {
            // A running player is paused for the drag, and pausedBySeek records that so it can be
            // resumed.
            if (this.dataModel.CurrentPlayerDataModel.PlayingState != PlayingStateType.Paused)
            {
                PlayerControlCommands.Pause();
                pausedBySeek = true;
            }
            this.isDragging = true;
            ItemPlayerBase item_player = dataModel.getCurrentItemPlayer();
            // Stops the player from pushing its own time and position, so the slider and time
            // display follow the thumb during the drag.
            if (!item_player.CanSeekWhilePaused)
            {
                item_player.CanAutoUpdateTimeAndPosition = false;
            }
        }
        private void sliderPosition_DragCompleted(object sender, DragCompletedEventArgs e)
        {

            // Three outcomes. If the drag paused playback, it resumes first and then seeks. If the
            // player can seek while paused, it just seeks. Otherwise the player was already paused
            // and cannot seek, so only the shown time changes and the seek waits for
            // needsSeekAtUnpause. The first two cases turn auto-updating back on.
            if (this.pausedBySeek)
            {
                PlayerControlCommands.Resume();
                pausedBySeek = false;
                seekToPosition();
                ItemPlayerBase item_player = dataModel.getCurrentItemPlayer();
                item_player.CanAutoUpdateTimeAndPosition = true;
            }
            else if (this.dataModel.getCurrentItemPlayer().CanSeekWhilePaused)
            {
                seekToPosition();
                ItemPlayerBase item_player = dataModel.getCurrentItemPlayer();
                item_player.CanAutoUpdateTimeAndPosition = true;
            }
            else
            {
                this.needsSeekAtUnpause = true;
                UpdateTimeBySlider();
            }
            UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                new Action(() =>
                {
                    isDragging = false;
                }));
        }
        void UpdateTimeBySlider()
        {
            // Example: a slider value of 25 with TotalTime 200 gives 50. A value of 33.3 with
            // TotalTime 10 gives 3.33, and the ceiling makes that 4.
            var posValue = this.sliderPosition.Value;//[0..100]
            var totalTime = this.dataModel.CurrentPlayerDataModel.TotalTime;
            var timePosition = (posValue * totalTime) / 100;
            this.dataModel.CurrentPlayerDataModel.CurrentTime = (int)Math.Ceiling(timePosition);
        }
        private void sliderPosition_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            // Players that can seek while paused follow the thumb live; others only update the
            // shown time.
            if (this.dataModel.getCurrentItemPlayer().CanSeekWhilePaused)
            {
                seekToPosition();
            }
            else
            {
                UpdateTimeBySlider();
            }
        }
        private void positionSliderTimer_Tick(object sender, EventArgs e)
        {
            // While paused or while a click is held down, the slider keeps whatever value the user
            // gave it.
            if (this.dataModel.CurrentPlayerDataModel.PlayingState == PlayingStateType.Paused || justClicking)
            {
                return;
            }

            //If we are after a seek operation, the position must not be updated immediately
            if (this.dataModel.CurrentPlayerDataModel.NeedsToDelayPositionUpdateAfterSeeking && lastSeekCommandTime != null)
            {
                var currSeekTime = DateTime.Now;
                var timeFromLastSeek = currSeekTime - lastSeekCommandTime.Value;
                // The check uses <=, so a tick exactly 2 s after the seek still waits. Example:
                // ticks at 0.5 s and 1.5 s return early; the first tick after 2 s clears
                // lastSeekCommandTime, so later ticks skip this check.
                if (timeFromLastSeek <= this.minIntervalSinceLastSeek)
                {
                    //Waited too little since the last seek command...
                    return;
                }
                lastSeekCommandTime = null;
            }


            double? newSliderPosition = this.dataModel.CurrentPlayerDataModel.tryGetNewSliderPosition();
            // Null means the model has no new position, and the slider keeps its value.
            if (newSliderPosition != null)
            {
                this.sliderPosition.Value = newSliderPosition.Value;
            }
        }
        private void seekToPosition()
        {
            // The time is stored before the attempt, so a failed seek also starts the delay
            // window.
            lastSeekCommandTime = DateTime.Now;
            double percentageTimePosition = this.sliderPosition.Value;

            if (this.dataModel.getCurrentItemPlayer().trySeekTo(percentageTimePosition))
            {
                // Stored only when trySeekTo reports success.
                dataModel.CurrentPlayerDataModel.lastSeekSliderPosition = percentageTimePosition;
            }
        }
        //---------------Position - End-------------------------


        // thumbnail generation
        private static readonly TormeraComponents.FileEditor.Video.SimpleFramesViewer simpleFramesViewer = new TormeraComponents.FileEditor.Video.SimpleFramesViewer();
        /// <summary>
        /// simpleFramesViewer is static, so every instance of this control shares one
        /// FramesManager.
        /// </summary>
        void InitializeThumbnailControl()
        {
            ThumbnailControl.FramesManager = simpleFramesViewer.FramesManager;
            FrameToolTip.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(FrameToolTip_CustomPopupPlacementCallback);
        }

        CustomPopupPlacement[] FrameToolTip_CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            // Ignores the offset it is given and puts the popup at the mouse X over the placement
            // target, raised by the popup's own height so it sits above the slider.
            offset = Mouse.GetPosition(FrameToolTip.PlacementTarget);
            return new[] { new CustomPopupPlacement(new Point(offset.X, -popupSize.Height), PopupPrimaryAxis.Vertical) };
        }


        /// <summary>
        /// Runs on every mouse move. It loads the current item's file into the shared viewer, hides
        /// the preview when there is no valid video info, and otherwise maps the mouse X on the
        /// slider's Track to a time snapped to a frame. The time stays -1 when no Track is found or
        /// the pointer is outside it.
        /// </summary>
        async void sliderPosition_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Slider slider = sender as Slider;
            await simpleFramesViewer.SetVideoPathAsync(MediaPlayerNET.GetFilePath(this.dataModel.CurrentPlayingItem));
            TormeraBase.FFMpeg.VideoFileInfo info = simpleFramesViewer.FramesManager.VideoInfo;
            if (info == null || !info.IsValid)
            {
                FrameToolTip.Visibility = Visibility.Collapsed;
                return;
            }
            FrameToolTip.Visibility = Visibility.Visible;
            double time = -1.0;

            Track track = GUIUtils.FindVisualChild<Track>(slider);
            if (track != null)
            {
                FrameToolTip.HorizontalOffset++;//forcing popup to reevaluate placement
                FrameToolTip.HorizontalOffset--;
                // The tolerance is the video time covered by three pixels of slider width; for
                // example, a duration of 600 over a 300-pixel slider gives 6.
                ThumbnailControl.Tolerance = 3 * info.Duration / slider.ActualWidth;
                ThumbnailControl.ImageSize = new Size(info.Width, info.Height);
                double p = e.GetPosition(track).X;
                if (p >= 0 && p <= track.ActualWidth)
                {
                    // The time interval runs from 0 to the full duration, so the track's left edge
                    // is 0 and its right edge is the duration.
                    double t = VideoEditor.TimeToPixelHelper.PixelToTime(p, new TormeraComponents.FileEditor.TimeInterval(0, info.Duration), track.ActualWidth);
                    time = info.SnapToFrame(t);
                }
            }
            ThumbnailControl.Time = time;
        }

        //--------------Playing/Buffering states- Start-------------------------

        private void buttonPlayOrUnpause_Click(object sender, RoutedEventArgs e)
        {
            // Resumes a paused item; in any other state it plays the current display item.
            if (this.dataModel.CurrentPlayerDataModel.PlayingState == PlayingStateType.Paused)
            {
                PlayerControlCommands.Resume();
            }
            else
            {
                PlayerControlCommands.PlayCurrentDisplayItem();
            }
        }

        private void buttonPauseOrStop_Click(object sender, RoutedEventArgs e)
        {
            // After pausing, a pending deferred seek is sent and auto-updating is turned back on,
            // and the flag is cleared. Items that cannot be paused are stopped instead, and the
            // flag is left as it is.
            if (this.dataModel.CurrentPlayingItem.CanBePaused)
            {
                PlayerControlCommands.Pause();
                if (this.needsSeekAtUnpause)
                {
                    this.seekToPosition();
                    ItemPlayerBase item_player = dataModel.getCurrentItemPlayer();
                    item_player.CanAutoUpdateTimeAndPosition = true;
                }
                this.needsSeekAtUnpause = false;
            }
            else
            {
                PlayerControlCommands.Stop();
            }
        }

        //--------------Playing/Buffering states - End-------------------------

        // show viewing buttons
        public void buttonWindowing_Click(object sender, RoutedEventArgs e)
        {
            PlayerControls.ShowViewMenu(sender as UIElement);
        }
        private void onToggleTVShowOnlyVideo(object sender, RoutedEventArgs e)
        {
            // The viewport setting always flips. The zoom state is applied at once only when the
            // current item is playing or paused and its player is a TVProgramsPlayer.
            TVPrograms.TVProgramsPlayerSettings.Instance.UseViewport = !TVPrograms.TVProgramsPlayerSettings.Instance.UseViewport;
            if (GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem.IsPlayingOrPaused)
            {
                bool useViewport = TVPrograms.TVProgramsPlayerSettings.Instance.UseViewport;
                var tvPlayer = dataModel.getCurrentItemPlayer() as TVProgramsPlayer;
                if (tvPlayer != null)
                {
                    tvPlayer.setZoomInState(useViewport);
                }
            }
        }

        public void buttonToggleFullscreen_Click(object sender, RoutedEventArgs e)
        {
            // Switches fullscreen through the data model; leaving fullscreen restores the mode
            // that was active before.
            if (!this.dataModel.IsVideoFullScreen)
            {
                showFullScreen();
            }
            else
            {
                restoreFromFullScreen();
            }
        }

        private void DetachWindow_Click(object sender, RoutedEventArgs e)
        {
            this.dataModel.setDetachedMode();
        }

        private void ShowOnlyInPlace_Click(object sender, RoutedEventArgs e)
        {
            this.dataModel.setEmbeddedMode();
        }
        private void SubtitlesOptions_Click(object sender, RoutedEventArgs e)
        {
            TormeraOptionsDialogHelper.openOptionsDialogPage(OptionsPageTypes.SubtitlesSearchPage, null);
        }
        private void showFullScreen()
        {
            this.dataModel.setFullScreenMode();
        }
        private void restoreFromFullScreen()
        {
            this.dataModel.restorePreviousState();
        }
        private void ShowFullscreen_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the toggle button, this only enters fullscreen and does nothing if already
            // there.
            if (!this.dataModel.IsVideoFullScreen)
            {
                this.showFullScreen();
            }
        }

        private void EqualizerButton_Click(object sender, RoutedEventArgs e)
        {
            EqualizerWindow.showEqualizer(Window.GetWindow(this));
        }

        private void AirplayButton_Click(object sender, RoutedEventArgs e)
        {
            // The menu is built again on every click. The first entry means this computer, passes
            // an empty device name, and is enabled only while an Airplay device is in use. Each
            // device entry after the separator is disabled when it is the current device.
            ContextMenu ctm = new ContextMenu();
            MenuItem local_menu_item = new MenuItem();
            local_menu_item.Header = GUIUtils.GetStringResource("PlayerControls_AirplayMenu_MyComputer", Resources);
            local_menu_item.Click += (object si, RoutedEventArgs ev) => { this.connectToAirplayDevice(string.Empty); };
            local_menu_item.IsEnabled = !string.IsNullOrEmpty(AirplayDataModel.Instance.CurrentAirplayDevice);
            ctm.Items.Add(local_menu_item);
            ctm.Items.Add(new System.Windows.Controls.Separator());
            foreach (string v in AirplayDataModel.Instance.getAllDevicesDisplayNames())
            {
                local_menu_item = new MenuItem();
                local_menu_item.Header = v;
                string temp = v; //prevent closure including in lambda the same memory for all the name
                local_menu_item.Click += (object si, RoutedEventArgs ev) => { this.connectToAirplayDevice(temp); };
                local_menu_item.IsEnabled = AirplayDataModel.Instance.CurrentAirplayDevice != v;
                ctm.Items.Add(local_menu_item);
            }
            ctm.PlacementTarget = this.AirplayButton;
            ctm.Placement = PlacementMode.Bottom;
            ctm.IsOpen = true;
        }

        private void connectToAirplayDevice(string deviceName)
        {
            // A false result from useAirplayDevice shows the message that the device is already in
            // use.
            if (!AirplayBusinessLogic.Instance.useAirplayDevice(deviceName))
            {
                TormeraComponents.TaskDialogs.TaskDialog.ShowMessage(GUIUtils.GetStringResource("PlayerControls_AirplayMenu_ErrorMessage_DeviceAlreadyInUse", Resources), null);
            }
        }
    }
}
