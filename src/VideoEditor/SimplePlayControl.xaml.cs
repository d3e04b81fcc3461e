/*
 * Small playback bar whose play and pause commands and playing state come from bindings, and which
 * reports volume changes through an event. Mute toggles, slider moves and the first load all raise
 * VolumeChanged, after which listeners read Volume.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.VideoEditor
{
    public partial class SimplePlayControl: UserControl
    {
        /// <summary>
        /// Carries no data; handlers read Volume to get the new level.
        /// </summary>
        public event EventHandler VolumeChanged;

        public static readonly DependencyProperty IsPlayingProperty = DependencyProperty.Register(nameof(IsPlaying), typeof(bool), typeof(SimplePlayControl));
        public static readonly DependencyProperty PlayCommandProperty = DependencyProperty.Register("PlayCommand", typeof(ICommand), typeof(SimplePlayControl));
        public static readonly DependencyProperty PauseCommandProperty = DependencyProperty.Register("PauseCommand", typeof(ICommand), typeof(SimplePlayControl));

        public double Volume
        {
            get
            {
               // Muted gives 0 whatever the slider says; otherwise the slider value is divided by
               // 100, so 75 becomes 0.75. An indeterminate checkbox counts as not muted.
               return IsMutedCheckBox.IsChecked == true ? 0 : (VolumeSlider.Value / 100);
            }
        }

        public bool IsPlaying
        {
            get { return (bool)(GetValue(IsPlayingProperty)); }
            set { SetValue(IsPlayingProperty, value); }
        }

        public ICommand PlayCommand
        {
            get { return (ICommand)GetValue(PlayCommandProperty); }
            set { SetValue(PlayCommandProperty, value); }
        }

        public ICommand PauseCommand
        {
            get { return (ICommand)GetValue(PauseCommandProperty); }
            set { SetValue(PauseCommandProperty, value); }
        }

        public SimplePlayControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Raised once at load so listeners pick up the initial volume without waiting for user
            // input.
            NotifyVolumeChanged();
        }

        private void Volume_Muted(object sender, RoutedEventArgs e)
        {
            NotifyVolumeChanged();
        }

        private void Volume_Unmuted(object sender, RoutedEventArgs e)
        {
            NotifyVolumeChanged();
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            NotifyVolumeChanged();
        }

        private void NotifyVolumeChanged()
        {
            VolumeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
