/*
 * Displays the subtitle line for the current playback time, with position and width taken from the
 * player configuration. Setting Subtitle clears the text, reloads the file asynchronously, and
 * then shows the line for the current Time. Each Time change looks up the matching item. While
 * visible, the control listens to configuration changes and reapplies alignment or width through
 * the dispatcher.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using TormeraBase.Progress;

using TormeraComponents.FileEditor;

using ManagedConfig;

using MediaManager;

namespace CytaRo
{
    /// <summary>
    /// SubtitleViewer.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SubtitleViewer
    {
        /// <summary>
        /// Progress source of the latest load, kept so that a later Subtitle change can stop it.
        /// </summary>
        private ProgressStateSource loadProgressSource;

        public SubtitleViewer()
        {
            InitializeComponent();

            UpdatePosition();
            UpdateSize();
        }

        public static readonly DependencyProperty SubtitleProperty = DependencyProperty.Register(
            nameof(Subtitle),
            typeof(SubtitleFile),
            typeof(SubtitleViewer),
            new PropertyMetadata((d, _) => (d as SubtitleViewer)?.OnSubtitleChanged())
        );

        public SubtitleFile Subtitle
        {
            get => (SubtitleFile)GetValue(SubtitleProperty);
            set => SetValue(SubtitleProperty, value);
        }

        private async void OnSubtitleChanged()
        {
            // Setting Subtitle to null returns early and leaves the last shown text in place.
            if (Subtitle == null)
                return;

            SubtitleTextBlock.Text = null;

            // Stops the progress source of any earlier load and creates a fresh one for this load.
            loadProgressSource?.Stop();
            var container = new ProgressCollection(loadProgressSource = new ProgressStateSource());
            await SubtitleFileHelper.LoadAsync(Subtitle, container, forceReload: true, collapseOnHide: false);
            // Rich content is enabled only when the loaded text contains '<'. Subtitle is read
            // again after the await, so a null set in the meantime yields false.
            SubtitleTextBlock.EnableRichContent = Subtitle?.Text?.Contains('<') ?? false;

            OnTimeChanged();
        }

        public static readonly DependencyProperty TimeProperty = DependencyProperty.Register(
            nameof(Time),
            typeof(double),
            typeof(SubtitleViewer),
            new PropertyMetadata((d, _) => (d as SubtitleViewer)?.OnTimeChanged())
        );

        public double Time
        {
            get => (double)GetValue(TimeProperty);
            set => SetValue(TimeProperty, value);
        }

        private void OnTimeChanged()
        {
            // A null subtitle, or no item at this time, clears the text.
            SubtitleTextBlock.Text = Subtitle?.GetSubtitleItem(Time)?.Text;
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unsubscribing first keeps repeated visibility changes from adding the handler twice.
            // The handler stays attached only while the control is visible, and the refresh on
            // showing picks up changes made while it was hidden.
            PlayerConfig.Instance.PropertyChanged -= OnPlayerConfigChanged;
            if ((bool)e.NewValue)
            {
                PlayerConfig.Instance.PropertyChanged += OnPlayerConfigChanged;
                UpdatePosition();
                UpdateSize();
            }
        }

        private void OnPlayerConfigChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Updates are queued on the control's dispatcher rather than run inside the
            // property-changed callback.
            if (e.PropertyName == nameof(PlayerConfig.SubtitlePosition))
                Dispatcher.BeginInvoke(new Action(UpdatePosition));
            else if (e.PropertyName == nameof(PlayerConfig.SubtitleSize))
                Dispatcher.BeginInvoke(new Action(UpdateSize));
        }

        private void UpdatePosition()
        {
            // Top positions align to the top, Middle to the center, and every other value to the
            // bottom.
            Viewbox.VerticalAlignment = PlayerConfig.Instance.SubtitlePosition switch
            {
                PlayerConfig.SubtitlePositions.TopLeft or PlayerConfig.SubtitlePositions.TopCenter or PlayerConfig.SubtitlePositions.TopRight => VerticalAlignment.Top,
                PlayerConfig.SubtitlePositions.Middle => VerticalAlignment.Center,
                _ => VerticalAlignment.Bottom,
            };

            SubtitleTextBlock.HorizontalContentAlignment =
                SubtitleTextBlock.HorizontalAlignment = PlayerConfig.Instance.SubtitlePosition switch
                {
                    PlayerConfig.SubtitlePositions.TopLeft or PlayerConfig.SubtitlePositions.MiddleLeft or PlayerConfig.SubtitlePositions.BottomLeft => HorizontalAlignment.Left,
                    PlayerConfig.SubtitlePositions.TopRight or PlayerConfig.SubtitlePositions.MiddleRight or PlayerConfig.SubtitlePositions.BottomRight => HorizontalAlignment.Right,
                    _ => HorizontalAlignment.Center,
                };
        }

        private void UpdateSize()
        {
            // Small gives the widest grid (550) and Large the narrowest (350). Any other size uses
            // 450.
            InnerGrid.Width = PlayerConfig.Instance.SubtitleSize switch
            {
                PlayerConfig.SubtitleSizes.Small => 550,
                PlayerConfig.SubtitleSizes.Large => 350,
                _ => 450,
            };
        }
    }
}
