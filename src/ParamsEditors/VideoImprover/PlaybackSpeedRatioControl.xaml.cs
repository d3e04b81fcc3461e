/*
 * Control that forwards two selections to a player controller supplied through a dependency
 * property. The first is a playback rate chosen in its own view model. The second is the output
 * video speed chosen in the fps-multiplier editor view model. It waits until its DataContext is
 * that editor view model, subscribes to both selection changes once, and then pushes the current
 * values at once. While no controller is set, changes are ignored.
 */
using ImproveFiles;
using ImproveFiles.MultiplyFps;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.VideoImprover {
    /// <summary>
    /// Interaction logic for PlaybackSpeedRatioControl.xaml
    /// </summary>
    public partial class PlaybackSpeedRatioControl : UserControl {
        public static readonly DependencyProperty PlayerControllerProperty =
            DependencyProperty.Register(nameof(PlayerController), typeof(IPlayerController), typeof(PlaybackSpeedRatioControl));

        public IPlayerController PlayerController {
            get => (IPlayerController)GetValue(PlayerControllerProperty);
            set => SetValue(PlayerControllerProperty, value);
        }

        ImproveFiles.MultiplyFps.ParamsEditorVm editorVm;

        public PlaybackSpeedRatioControl() {
            InitializeComponent();

            DataContextChanged += Control_DataContextChanged;
        }

        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if (DataContext is ImproveFiles.MultiplyFps.ParamsEditorVm editorVm) {
                // The handler unsubscribes on the first match, so later DataContext changes
                // neither subscribe again nor replace the stored view model.
                DataContextChanged -= Control_DataContextChanged;
                this.editorVm = editorVm;

                PlaybackRateVm.PlaybackSpeedsItems.IfPropertyChanged(OnPlaybackRateItemsChanged, nameof(SelectableCollection<int>.Selected));
                editorVm.VideoSpeedItems.IfPropertyChanged(OnVideoSpeedFactorItemsChanged, nameof(SelectableCollection<VideoSpeed>.Selected));

                OnPlaybackRateItemsChanged();
                OnVideoSpeedFactorItemsChanged();
            }
        }

        void OnPlaybackRateItemsChanged() {
            // The selected integer is divided by 100, so 150 gives a speed ratio of 1.5.
            PlayerController?.SetSpeedRatio(PlaybackRateVm.PlaybackSpeedsItems.Selected / 100.0);
        }

        void OnVideoSpeedFactorItemsChanged() {
            PlayerController?.SetOutputVideoSpeedFactor(editorVm.VideoSpeedItems.Selected.Speed);
        }

        #region PlaybackSpeedRatioControl required
        /// <summary>
        /// The view model is created together with the control, so the rate collection already
        /// exists when the DataContext handler subscribes to it.
        /// </summary>
        public PlaybackSpeedRatioViewModel PlaybackRateVm { get; set; } = new PlaybackSpeedRatioViewModel();
        #endregion
    }

    #region PlaybackSpeedRatioControl required
    public class PlaybackSpeedRatioCollection : SelectableCollection<int> {

    }
    #endregion
}
