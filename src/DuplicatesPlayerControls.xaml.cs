using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GlobalPlayer;
using GlobalPlayer.Engines;
using System.Windows.Threading;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for DuplicatesPlayerControls.xaml
    /// </summary>
    public partial class DuplicatesPlayerControls : Grid
    {
        /// <summary>
        /// Shared singleton. The same instance becomes the DataContext, so bindings and these
        /// handlers see one state.
        /// </summary>
        GlobalPlayerControlsDataModel dataModel = GlobalPlayerControlsDataModel.Instance;

        public DuplicatesPlayerControls()
        {
            using (new ScopedTraceNETSafe("DuplicatesPlayerControls ctor", this))
            {
                using (new ScopedTraceNETSafe("DuplicatesPlayerControls.InitializeComponent", this))
                {
                    using (new ScopedTraceNETSafe("InitializeComponent", this))
                    {
                        this.InitializeComponent();
                    }
                }

                this.DataContext = this.dataModel;

                // These converter texts are static, so each new instance overwrites them for every
                // converter that uses them.
                PlayingStateConverter.Text_Buffering = GUIUtils.GetStringResource("PlayingState_Buffering");
                PlayingStateConverter.Text_Paused    = GUIUtils.GetStringResource("PlayingState_Paused");
                PlayingStateConverter.Text_PlayingError = GUIUtils.GetStringResource("PlayingState_PlaybackError");

                // Polls the playback position twice a second on the UI thread to move the slider.
                this.positionSliderTimer = new DispatcherTimer();
                this.positionSliderTimer.Interval = TimeSpan.FromMilliseconds(500);
                this.positionSliderTimer.Tick += this.positionSliderTimer_Tick;
                this.positionSliderTimer.Start();

                // handledEventsToo is true because the slider marks mouse button events as
                // handled; without it these handlers would not run.
                this.sliderPosition.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.sliderPosition_MouseLeftButtonDown), true);
                this.sliderPosition.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.sliderPosition_MouseLeftButtonUp), true);
                this.sliderPosition.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(this.sliderPosition_PreviewMouseLeftButtonDown), true);
                this.sliderPosition.AddHandler(PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(this.sliderPosition_PreviewMouseLeftButtonUp), true);
                this.sliderPosition.MouseLeave += new MouseEventHandler(this.sliderPosition_MouseLeave);

                // Mirror each button's enabled state into the shared command state so other views
                // follow it.
                this.buttonPlay.IsEnabledChanged     += new DependencyPropertyChangedEventHandler(buttonPlay_IsEnabledChanged);
                this.buttonStop.IsEnabledChanged     += new DependencyPropertyChangedEventHandler(buttonStop_IsEnabledChanged);
                this.buttonPause.IsEnabledChanged    += new DependencyPropertyChangedEventHandler(buttonPause_IsEnabledChanged);
                this.buttonNext.IsEnabledChanged     += new DependencyPropertyChangedEventHandler(buttonNext_IsEnabledChanged);
                this.buttonPrevious.IsEnabledChanged += new DependencyPropertyChangedEventHandler(buttonPrevious_IsEnabledChanged);
            }
        }

        private void buttonPlay_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.dataModel.PlayerCommandState.PlayCommandEnabled = (sender as Button).IsEnabled;
        }

        private void buttonStop_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.dataModel.PlayerCommandState.StopCommandEnabled = (sender as Button).IsEnabled;
        }

        private void buttonPause_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.dataModel.PlayerCommandState.PauseCommandEnabled = (sender as Button).IsEnabled;
        }

        private void buttonNext_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.dataModel.PlayerCommandState.NextCommandEnabled = (sender as Button).IsEnabled;
        }

        private void buttonPrevious_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.dataModel.PlayerCommandState.PreviousCommandEnabled = (sender as Button).IsEnabled;
        }

        /// <summary>
        /// Set while the mouse is held on the slider, so the timer does not overwrite the clicked
        /// value before the seek.
        /// </summary>
        private bool justClicking = false;

        private void sliderPosition_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.justClicking = false;
        }

        private void sliderPosition_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.dataModel.CurrentPlayerDataModel.PlayingState != PlayingStateType.Buffering)
                this.justClicking = true;
        }

        private void sliderPosition_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }


        private void sliderPosition_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.justClicking = false;
        }

        /// <summary>
        /// A plain click seeks on release. During buffering the seek is held back until the next
        /// pause button click, and only the shown time follows the slider.
        /// </summary>
        private void sliderPosition_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!this.isDragging)
            {
                if (this.dataModel.CurrentPlayerDataModel.PlayingState == PlayingStateType.Buffering)
                {
                    this.dataModel.getCurrentItemPlayer().CanAutoUpdateTimeAndPosition = false;
                    this.needsSeekAtUnpause = true;
                    this.UpdateTimeBySlider();
                }
                else
                    this.seekToPosition();
            }
        }

        private bool pausedBySeek = false;
        bool isDragging = false;
        /// <summary>
        /// Playback is paused for the drag unless it is buffering. pausedBySeek records this so
        /// DragCompleted undoes exactly that pause.
        /// </summary>
        private void sliderPosition_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            if (this.dataModel.CurrentPlayerDataModel.PlayingState != PlayingStateType.Buffering)
            {
                PlayerControlCommands.Pause();
                this.pausedBySeek = true;
            }
            this.isDragging = true;
            this.dataModel.getCurrentItemPlayer().CanAutoUpdateTimeAndPosition = false;
        }
        
        private void sliderPosition_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Calls Pause again to undo the drag's pause, then seeks. A drag begun while buffering
            // defers its seek the same way a click does.
            if (this.pausedBySeek)
            {
                PlayerControlCommands.Pause();
                this.pausedBySeek = false;
                this.seekToPosition();
                this.dataModel.getCurrentItemPlayer().CanAutoUpdateTimeAndPosition = true;
            }
            else
            {
                this.needsSeekAtUnpause = true;
                this.UpdateTimeBySlider();
            }

            // Cleared later at Background priority so the MouseLeftButtonUp of the same release
            // still sees isDragging and does not seek a second time.
            UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                (System.Action)(() =>
                {
                    this.isDragging = false;
                }));
        }

        /// <summary>
        /// The slider holds a percentage from 0 to 100. Example: 25 of a total of 200 gives 50;
        /// 33.3 of 10 gives 3.33, which is rounded up to 4.
        /// </summary>
        void UpdateTimeBySlider()
        {
            double percents = this.sliderPosition.Value;
            int totalTime = this.dataModel.CurrentPlayerDataModel.getTotalTime();
            double newSliderCurrentTime = (percents * (double)totalTime) / 100f;
            this.dataModel.CurrentPlayerDataModel.setCurrentTime((int)Math.Ceiling(newSliderCurrentTime));
        }
        
        /// <summary>
        /// During a drag only the shown time follows the thumb; the seek waits for DragCompleted.
        /// </summary>
        private void sliderPosition_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            this.UpdateTimeBySlider();
        }

        DispatcherTimer positionSliderTimer;
        private void positionSliderTimer_Tick(object sender, EventArgs e)
        {
            // Skipped while buffering or while the mouse is held. A null result leaves the slider
            // where it is.
            if (this.dataModel.CurrentPlayerDataModel.PlayingState != PlayingStateType.Buffering && !this.justClicking)
            {
                double? newsSliderPosition = this.dataModel.CurrentPlayerDataModel.tryGetNewSliderPosition();
                if(newsSliderPosition != null)
                    this.sliderPosition.Value = (double)newsSliderPosition;
            }
        }

        private void buttonStop_Click(object sender, RoutedEventArgs e)
        {
            PlayerControlCommands.Stop();
        }

        bool needsSeekAtUnpause = false;
        private void buttonPause_Click(object sender, RoutedEventArgs e)
        {
            PlayerControlCommands.Pause();
            // Applies a seek deferred while buffering and turns automatic time updates back on.
            // The flag is cleared either way.
            if (this.needsSeekAtUnpause)
            {
                this.seekToPosition();
                this.dataModel.getCurrentItemPlayer().CanAutoUpdateTimeAndPosition = true;
            }
            this.needsSeekAtUnpause = false;
        }

        private void buttonShuffle_Click(object sender, RoutedEventArgs e)
        {
            GlobalPlayerControlsDataModel.Instance.IsShuffleOn = !GlobalPlayerControlsDataModel.Instance.IsShuffleOn;
        }

        private void buttonPlay_Click(object sender, RoutedEventArgs e)
        {
            PlayerControlCommands.Play();
        }

        private void buttonNext_Click(object sender, RoutedEventArgs e)
        {
            PlayerControlCommands.Next();
        }

        private void buttonPrevious_Click(object sender, RoutedEventArgs e)
        {
            PlayerControlCommands.Previous();
        }

        /// <summary>
        /// trySeekTo receives the slider percentage, not a time.
        /// </summary>
        void seekToPosition()
        {
            this.dataModel.getCurrentItemPlayer().trySeekTo(this.sliderPosition.Value);
        }
    }
}
