/*
 * Shows a slider for picking one recording speed from a list, with one title per speed laid out in
 * equal blocks above it. The list comes from one of two SetDataModel overloads, which also set
 * visibility: the control stays collapsed until a non-empty list is present. Loaded, visibility
 * and width changes then rebuild the sizes and titles under a shared lock. A mouse release snaps
 * the slider to the nearest index, stores the chosen speed on the plugin when one is set, toggles
 * the warning text and raises OnRecordingSpeedChanged.
 */
using Capture;
using ManagedInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CaptureAudioSpeedSelectorControl.xaml
    /// </summary>
    public partial class CaptureAudioSpeedSelectorControl : UserControl
    {
        public delegate void RecordingSpeedChanged(RecordingSpeed newRecordingSpeed);
        /// <summary>
        /// Raised only from a mouse release on the slider, with the speed at the snapped index;
        /// changes made through ChangeRecordingSpeed do not raise it.
        /// </summary>
        public event RecordingSpeedChanged OnRecordingSpeedChanged;

        /// <summary>
        /// True only when the speed list is non-null and non-empty; recomputed by each SetDataModel
        /// call and checked by the public lookup and change methods.
        /// </summary>
        public bool IsDataCorect { get; private set; }
        /// <summary>
        /// Becomes true after the first CreateUI that has a positive width and a speed list, and is
        /// never reset; the slider ignores mouse releases until then.
        /// </summary>
        public bool IsUiReady { get; private set; }
        /// <summary>
        /// Serializes the three layout handlers so that title rebuilds from Loaded,
        /// IsVisibleChanged and SizeChanged do not interleave.
        /// </summary>
        private object lockObject = new object();
        private int selectedSliderIndex = -1;

        private ILocalPlayerPluginManaged plugin;
        private SoundRecordingWithTaggingAudioSession audioSession;
        private TabCapture.Audio.ViewModel.CaptureAudioSwitchOptionViewModel switchOptionViewModel;
        private List<RecordingSpeed> recordingSpeeds;

        /// <summary>
        /// Width of one title block: the control width divided by the number of speeds.
        /// </summary>
        private double blockWidth;
        private double trackPanelWidth;
        private double sliderWidth;

        public CaptureAudioSpeedSelectorControl()
        {
            InitializeComponent();
            // Starts collapsed; CheckForControlVisibility shows it once data arrives, and the
            // visibility handler then builds the UI.
            Visibility = Visibility.Collapsed;

            Loaded += Control_Loaded;
            SizeChanged += Control_SizeChanged;
            IsVisibleChanged += Control_IsVisibleChanged;
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            lock (lockObject)
            {
                if ((sender as UserControl).IsVisible)
                {
                    CreateUI();
                    if (IsUiReady)
                    {
                        // After a successful build the Loaded handler is detached, so later layout
                        // work relies on the visibility and width handlers.
                        Loaded -= Control_Loaded;
                    }
                }
            }
        }
        private void Control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            lock (lockObject)
            {
                if ((sender as UserControl).IsVisible)
                {
                    CreateUI();
                }
            }
        }
        private void Control_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            lock (lockObject)
            {
                // Height-only changes are skipped because the layout depends only on width.
                if ((sender as UserControl).IsVisible && e.WidthChanged)
                {
                    CreateUI();
                }
            }
        }

        public void SetDataModel(SoundRecordingWithTaggingAudioSession audioSession, TabCapture.Audio.ViewModel.CaptureAudioSwitchOptionViewModel switchOptionViewModel)
        {
            this.audioSession = audioSession;
            this.switchOptionViewModel = switchOptionViewModel;

            // Takes the speeds of the first player app only; with no player apps the previously
            // set list is kept.
            if (audioSession.CurrentSessionInfo.PlayerApps != null && audioSession.CurrentSessionInfo.PlayerApps.Count > 0)
            {
                    recordingSpeeds = audioSession.CurrentSessionInfo.PlayerApps[0].RecordingSpeeds;
            }

            CheckForControlVisibility();
        }
        public void SetDataModel(ILocalPlayerPluginManaged plugin)
        {
            this.plugin = plugin;

            recordingSpeeds = plugin.GetRecordingSpeeds();
            // Gives the plugin the list entry marked IsDefault when it has no speed yet; this
            // stays null if no entry is marked.
            if (plugin.RecordingSpeed == null)
            {
                plugin.RecordingSpeed = GetDefaultRecordingSpeed();
            }
            CheckForControlVisibility();
        }

        private void CheckForControlVisibility()
        {
            IsDataCorect = recordingSpeeds != null && recordingSpeeds.Count > 0;
            Visibility = IsDataCorect ? Visibility.Visible : Visibility.Collapsed;
        }

        private void CreateUI()
        {
            // Skips work until the control has been measured and a list is set; it is retried on
            // the next visibility or width change.
            if (selectorControl.ActualWidth <= 0 || recordingSpeeds == null)
            {
                return;
            }

            SetSizes();
            AddTitles();

            IsUiReady = true;
        }
        private void SetSizes()
        {
            double controlActualWidth = selectorControl.ActualWidth;
            double titleCount = recordingSpeeds.Count;

            // For example a width of 400 with 4 speeds gives blocks of 100, a slider width of 310
            // and a Maximum of 3, so the slider has one integer position per speed.
            blockWidth = controlActualWidth / titleCount;
            sliderWidth = controlActualWidth - blockWidth + 10;

            titlePanel.Width = controlActualWidth;
            speedRecordingSelectorSlider.Width = sliderWidth;
            speedRecordingSelectorSlider.Maximum = titleCount - 1;
        }
        private void AddTitles()
        {
            // Clearing first keeps repeated rebuilds from stacking duplicate titles.
            titlePanel.Children.Clear();
            for (int i = 0; i < recordingSpeeds.Count; i++)
            {
                // Titles are added in list order, so child i of the panel matches slider position
                // i.
                titlePanel.Children.Add(new TextBlock { Style = FindResource("Style_ProfileTextTitle_TextBlock") as Style, Width = blockWidth - 1, Text = GetRecordingSpeedTitleNameByArrayIndex(i) });
            }
        }

        /// <summary>
        /// Returns an empty string when no data is set or the id is null, empty or not in the list.
        /// </summary>
        public string GetRecordingSpeedTitleById(string speedId)
        {
            if (IsDataCorect && IsRecordingSpeedIdCorrect(speedId))
            {
                RecordingSpeed recordingSpeed = GetRecordingSpeedById(speedId);

                return recordingSpeed == null ? string.Empty : recordingSpeed.Title;
            }
            return string.Empty;
        }

        /// <summary>
        /// Negative indexes, such as the -1 from GetRecordingSpeedArrayIndexById, give null;
        /// indexes past the end are not checked here, so callers check the range first.
        /// </summary>
        private RecordingSpeed GetRecordingSpeedByArrayIndex(int arrayIndex)
        {
            if (arrayIndex < 0)
            {
                return null;
            }
            return recordingSpeeds[arrayIndex];
        }
        private string GetRecordingSpeedTitleNameByArrayIndex(int arrayIndex)
        {
            if (arrayIndex < 0)
            {
                return string.Empty;
            }
            return recordingSpeeds[arrayIndex].Title;
        }
        /// <summary>
        /// Returns the position of the first matching id, or -1 when none matches.
        /// </summary>
        private int GetRecordingSpeedArrayIndexById(string speedId)
        {
            for (int i = 0; i < recordingSpeeds.Count; i++)
            {
                if (recordingSpeeds[i].Id.Equals(speedId))
                {
                    return i;
                }
            }
            return -1;
        }
        private RecordingSpeed GetRecordingSpeedById(string profileId)
        {
            foreach (RecordingSpeed recordingSpeed in recordingSpeeds)
            {
                if (recordingSpeed.Id.Equals(profileId))
                {
                    return recordingSpeed;
                }
            }
            return null;
        }
        private RecordingSpeed GetDefaultRecordingSpeed()
        {
            foreach (RecordingSpeed recordingSpeed in recordingSpeeds)
            {
                if (recordingSpeed.IsDefault)
                {
                    return recordingSpeed;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the slider to the plugin's current speed, or the default, without raising
        /// OnRecordingSpeedChanged; returns false when no data is set or neither speed exists.
        /// </summary>
        public bool ChangeRecordingSpeed(string speedId, bool silence)
        {
            if (IsDataCorect)
            {
                // Falls back to the default speed when no current speed is set or its id is not listed.
                RecordingSpeed recordingSpeed = IsRecordingSpeedIdCorrect(plugin?.RecordingSpeed?.Id) ? plugin.RecordingSpeed : GetDefaultRecordingSpeed();
                if (recordingSpeed != null)
                {
                    return SetSliderValue(GetRecordingSpeedArrayIndexById(recordingSpeed.Id), silence);
                }
            }
            return false;
        }

        /// <summary>
        /// Null or empty ids are rejected before the list is searched.
        /// </summary>
        private bool IsRecordingSpeedIdCorrect(string profileId)
        {
            return !string.IsNullOrEmpty(profileId) && recordingSpeeds.Any(p => p.Id.Equals(profileId));
        }

        private void SpeedRecordingSelectorSlider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (IsUiReady)
            {
                // Rounds the released position to the nearest index: 1.6 gives 2, 1.4 gives 1, and
                // 1.5 rounds up to 2.
                int value = (int)speedRecordingSelectorSlider.Value;
                int valueToSet = (speedRecordingSelectorSlider.Value - value) < 0.5 ? value : value + 1;

                if (SetSliderValue(valueToSet, false))
                {
                    OnRecordingSpeedChanged?.Invoke(GetRecordingSpeedByArrayIndex(valueToSet));
                }
            }
        }
        private bool SetSliderValue(int newArrayIndex, bool silenceSwitch)
        {
            // Only indexes within the list are applied; anything else leaves the slider, plugin
            // and warning unchanged and returns false.
            if (newArrayIndex >= 0 && newArrayIndex <= recordingSpeeds.Count - 1)
            {
                // Writing the integer index back snaps the thumb onto the exact step after a drag.
                speedRecordingSelectorSlider.Value = newArrayIndex;
                RecordingSpeed recordingSpeedFound = GetRecordingSpeedByArrayIndex(newArrayIndex);

                if (plugin != null)
                {
                    plugin.RecordingSpeed = recordingSpeedFound;
                }
                selectedSliderIndex = newArrayIndex;
                // The warning text follows the selected speed's IsShowWarning flag.
                warningTextBlock.Visibility = recordingSpeedFound.IsShowWarning ? Visibility.Visible : Visibility.Collapsed;

                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
