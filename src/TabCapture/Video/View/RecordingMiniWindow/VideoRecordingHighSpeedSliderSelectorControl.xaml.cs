/*
 * Builds a slider with one labelled block for each supported recording speed of the view model's
 * VideoRecording and keeps the chosen speed in step with it. After the first matching DataContext,
 * the control shows its grid and waits for a size change with a positive width. Only then does it
 * build the blocks, place the slider at the current speed and remove the size handler. Slider
 * values are indexes into recordingSpeeds. Releasing the mouse snaps the slider to the nearest
 * index and, when high-speed recording is enabled, sends that speed to the view model with save
 * set to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow
{
    /// <summary>
    /// Interaction logic for VideoRecordingHighSpeedSliderSelectorControl.xaml
    /// </summary>
    public partial class VideoRecordingHighSpeedSliderSelectorControl : UserControl
    {
        //============Members==============//
        private SaveVideosSessionMiniWindowViewModel miniWindowViewModel;
        /// <summary>
        /// Re-read from the view model on each size change until layout succeeds. Slider index i
        /// maps to element i.
        /// </summary>
        private List<RecordingSpeed> recordingSpeeds;
        /// <summary>
        /// Width of one speed block: the control width divided by the number of speeds.
        /// </summary>
        private double blockWidth;

        //============Ctor==============//
        public VideoRecordingHighSpeedSliderSelectorControl()
        {
            InitializeComponent();
            DataContextChanged += Control_DataContextChanged;
        }

        //============Event Handlers==============//
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null && DataContext is SaveVideosSessionMiniWindowViewModel baseViewModel)
            {
                DataContextChanged -= Control_DataContextChanged;

                Init(baseViewModel);
                mainGrid.Visibility = Visibility.Visible;
                SizeChanged += Control_SizeChanged;
            }
        }

        private void Control_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            recordingSpeeds = miniWindowViewModel?.VideoRecording.SupportedRecordingSpeeds;
            // Zero widths and height-only changes are skipped, because the block widths need a
            // measured width.
            if (miniWindowViewModel != null && recordingSpeeds != null && recordingSpeeds.Count > 0 && 
                e.WidthChanged && e.NewSize is var newSize && newSize.Width > 0)
            {
                if (CreateUI())
                {
                    InitSliderPosition();
                    // Unsubscribing only after success lets a failed attempt retry on the next
                    // resize.
                    SizeChanged -= Control_SizeChanged;
                }
            }
        }

        //============Implementation==============//
        private void Init(SaveVideosSessionMiniWindowViewModel viewModel)
        {
            miniWindowViewModel = viewModel;
        }

        private bool CreateUI()
        {

            // Returns false while the selector has no measured width yet, so the caller keeps
            // waiting for another resize.
            if (selectorControl.ActualWidth <= 0 || miniWindowViewModel == null ||
                miniWindowViewModel.VideoRecording.SupportedRecordingSpeeds?.Count == 0)
            { return false; }

            SetSizes();
            AddTitlesAndDescriptions();
            return true;
        }

        private void SetSizes()
        {
            var c_control_width = selectorControl.ActualWidth;
            var c_recording_speeds = recordingSpeeds.Count;

            // Example: a 300-wide control with 4 speeds gives blocks of 75, and the slider becomes
            // 300 - 75 + 10 = 235 wide.
            blockWidth = (c_control_width / c_recording_speeds);
            var c_slider_width = c_control_width - blockWidth + 10;

            titlePanel.Width = c_control_width;
            speedSelectorSlider.Width = c_slider_width;
        }

        private void SetSliderParameters()
        {
            speedSelectorSlider.Maximum = recordingSpeeds.Count - 1;
        }

        private void AddTitlesAndDescriptions()
        {
            // Clearing first stops a repeated layout from adding duplicate labels.
            titlePanel.Children.Clear();

            foreach (var speed in recordingSpeeds)
            {
                // Each label is one pixel narrower than its block, in the same order as
                // recordingSpeeds, so the labels line up with the slider indexes.
                titlePanel.Children.Add(new Shared.View.SliderOptionControl
                {
                    Width = blockWidth - 1,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    OptionToolTipText = speed.Title,
                    IsOptionDescriptionVisible = false,
                    OptionValue = speed.AccurateSpeed % 1 == 0 ? speed.AccurateSpeed.ToString() + ".0" : speed.AccurateSpeed.ToString()
                });
            }
        }

        private void SpeedSelectorSlider_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Example: a value of 1.6 gives 1 with a remainder of 0.6, so the slider snaps to
            // index 2. A value of 1.4 stays at index 1.
            var c_value = (int)speedSelectorSlider.Value;
            var c_remain = speedSelectorSlider.Value - c_value;

            var c_new_index = c_remain < 0.5 ? c_value : c_value + 1;
            SetSliderPosition(c_new_index);
        }

        //============Initialization==============//
        private void InitSliderPosition()
        {
            SetSliderParameters();

            // The current speed is matched with AlmostEquals rather than exact equality. When no
            // speed matches, the slider falls back to index 0.
            double selectedHighRecordingSpeedValue = miniWindowViewModel.VideoRecording.RecordingSpeed;

            RecordingSpeed recordingSpeed = recordingSpeeds.FirstOrDefault(s => 
                                                MathUtils.AlmostEquals(s.AccurateSpeed, selectedHighRecordingSpeedValue));
            
            var newArrayIndex = recordingSpeed != null ? recordingSpeeds.IndexOf(recordingSpeed) : 0;
            SetSliderPosition(newArrayIndex);
        }

        //============API==============//
        private void SetSliderPosition(int newArrayIndex)
        {
            // Out-of-range indexes are ignored, leaving both the slider and the setting unchanged.
            if (newArrayIndex >= 0 && newArrayIndex <= recordingSpeeds.Count - 1)
            {
                speedSelectorSlider.Value = newArrayIndex;

                RecordingSpeed newSpeed = recordingSpeeds[newArrayIndex];
                // With high-speed recording disabled, only the slider moves and the option value
                // is not switched.
                if (miniWindowViewModel.VideoRecording.IsHighRecordingSpeedEnabled)
                {
                    miniWindowViewModel.CaptureVideoSwitchOption.SwitchOptionValue(
                                        Model.VideosSessionRecordingOption.HighSpeedRecording, newSpeed.AccurateSpeed, save: false);
                }
            }
        }
    }
}
