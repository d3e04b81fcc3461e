/*
 * Converts radio-station, label, ripping-button and recording-timer state into display strings or
 * small integers for WPF bindings. Each class works on its own: the binding hands it an object
 * array, or one value, in a fixed positional order. It casts each slot to the type it expects,
 * then picks a localized string from GUIUtils.GetStringResource or a string set on its own
 * properties. Several converters check the WPF designer flag and return fixed sample text there.
 * Every ConvertBack throws NotSupportedException, and StartMassRippingBtnTextConvertor also writes
 * its chosen text into the RTDataModel passed to it.
 */
using System;
using System.Windows.Data;
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using AutoRip;
using BelsaTra.Utils;
using GlobalPlayer;
using System.ComponentModel;
using System.Windows;
using System.Text.RegularExpressions;

namespace CytaRo.TabRadioConverters
{
    /// <summary>
    /// Builds the track text for a station row or tile. value[0] must be an RTListServerItem or
    /// null, and value[1] is only checked against UnsetValue; the item's own IsActive drives the
    /// choice. The three String_ properties are the fixed words mixed into recording and continuous
    /// texts, and whoever creates the converter must set them.
    /// </summary>
    public class RTListServerItemTrackNameConvertor : IMultiValueConverter
    {
        // It always has RTListServerItem as first element and as second has IsActive
        public string String_RecordingJob { get; set; }
        public string String_Continuos { get; set; }
        public string String_RecordingLabel { get; set; }

#region IMultiValueConverter Members
        /// <summary>
        /// Returns string.Empty when either binding slot is still UnsetValue or the item is null,
        /// so the target shows nothing until both bindings resolve; any non-null value[0] of
        /// another type makes the cast throw.
        /// </summary>
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value[0] != DependencyProperty.UnsetValue && value[1] != DependencyProperty.UnsetValue)
            {
                RTListServerItem serverItem = (RTListServerItem)(value[0]);
                if (serverItem != null)
                {
                    // Tile mode needs a comma-separated parameter whose first part is exactly
                    // "tiles" and whose second part names the cell. For example, "tiles,title"
                    // sets isTiles true with cell "title", while "tiles" alone or "title,tiles"
                    // leaves list mode.
                    bool isTiles = false;
                    string tilesCellName = null;
                    // tiles,title -> RC_Tiles_Thickness_Title_Section
                    if (parameter != null && parameter is string)
                    {
                        string parameters = parameter as string;
                        string[] parameterList = parameters.Split(',');
                        if (parameterList != null && 
                            parameterList.Length > 1 && 
                            parameterList[0] == "tiles")
                        {
                            isTiles = true;
                            tilesCellName = parameterList[1];
                        }
                    }

                    // Print cutted track or artist name when is Active
                    if (serverItem.IsActive)
                    {
                        // we need to generate shorter version
                        if (isTiles == false)
                        {
                            // List mode checks in priority order: a recording timer wins over
                            // continuous, which wins over an active download in Play state. The
                            // first match returns, so reordering these blocks changes the text of
                            // an item that is in several states at once.
                            if (serverItem.IsRecordingTimer)
                            {
                                // With String_RecordingJob "J" and String_Continuos "C" this
                                // yields "J C".
                                return string.Format("{0} {1}", String_RecordingJob, String_Continuos);
                            }

                            if (serverItem.IsContinous)
                            {
                                return String_Continuos;
                            }

                            // If we have Recording State in Play - now we do the recording
                            if (serverItem.RecordingState == RecordingStateType.Play &&
                                serverItem.IsDownloading)
                            {
                                // A missing artist or title falls back to Genres even while
                                // recording, so the recording label appears only when both names
                                // are present; for example, label "L", artist "A" and title "T"
                                // give "L A - T".
                                if (String.IsNullOrEmpty(serverItem.ArtistName) ||
                                    String.IsNullOrEmpty(serverItem.TitleName))
                                {
                                    return serverItem.Genres;
                                }

                                return string.Format("{0} {1} - {2}", 
                                    String_RecordingLabel, serverItem.ArtistName, serverItem.TitleName);
                            }

                            // Here the item is neither a timer, continuous, nor a Play-state
                            // download. Missing names again fall back to Genres; otherwise control
                            // leaves the branch and reaches the combined "artist - title" return
                            // below.
                            if (String.IsNullOrEmpty(serverItem.ArtistName) ||
                                String.IsNullOrEmpty(serverItem.TitleName))
                            {
                                return serverItem.Genres;
                            }
                        }
                        else
                        {
                            // Tile rendering
                            // 1. Recording case
                            if (serverItem.IsRecordingTimer && tilesCellName == "title")
                            {
                                // A recording timer only overrides the title cell; for the artist
                                // cell, control continues to the checks below.
                                return string.Format("{0} {1}", String_RecordingJob, String_Continuos);
                            }

                            // 2. Continous case
                            if (serverItem.IsContinous)
                            {
                                // Continuous items blank the artist cell and show String_Continuos
                                // in the title cell; with any other cell name they fall through to
                                // the download and play checks.
                                if (tilesCellName == "artist")
                                {
                                    return string.Empty;
                                }

                                if (tilesCellName == "title")
                                {
                                    return String_Continuos;
                                }
                            }

                            // 3. Check if serverItme is DOWNLOADING or If it is PLAY live stream which is not downloading
                            // Ideal stream could be recorded but it is not downloading (when Play ideal stream)
                            if (serverItem.IsDownloading || 
                                serverItem.IsPlaying)
                            {
                                // For downloading or playing items with a missing name, the title
                                // cell shows Genres and every other cell, artist included, shows
                                // empty text.
                                if (String.IsNullOrEmpty(serverItem.ArtistName) ||
                                    String.IsNullOrEmpty(serverItem.TitleName))
                                {
                                    if (tilesCellName == "title")
                                    {
                                        return serverItem.Genres;
                                    }
                                    return string.Empty;
                                }
                            
                                // In Play state, the artist cell of a downloading item is prefixed
                                // with String_RecordingLabel (label "L", artist "A" gives "L A"),
                                // and a non-downloading item shows the bare artist. In None state
                                // or while playing, the artist is shown. A downloading item in any
                                // other state matches neither branch and ends at the combined "A -
                                // T" return.
                                if (tilesCellName == "artist")
                                {
                                    // 3.1. When recording startup then put Recording onto first row
                                    if (serverItem.RecordingState == RecordingStateType.Play)
                                    {
                                        if (serverItem.IsDownloading)
                                        {
                                            return string.Format("{0} {1}",
                                                String_RecordingLabel, 
                                                serverItem.ArtistName);
                                        }
                                        else
                                        {
                                            return string.Format("{0}",
                                                serverItem.ArtistName);
                                        }
                                    }
                                    // 3.2 In all other cases return Artist or Track - if it is streaming for example
                                    else if (serverItem.RecordingState == RecordingStateType.None ||
                                        serverItem.IsPlaying)
                                    {
                                        return serverItem.ArtistName;
                                    }
                                }

                                // The title cell shows only the title while downloading or
                                // playing, without any prefix.
                                if (tilesCellName == "title")
                                {
                                    return serverItem.TitleName;
                                }
                            }

                            // Items that are neither downloading nor playing reach here. With a
                            // missing name, the artist cell blanks and the title cell shows
                            // Genres; other cell names fall to the combined format, where
                            // string.Format turns a null name into an empty string.
                            if (String.IsNullOrEmpty(serverItem.ArtistName) ||
                                String.IsNullOrEmpty(serverItem.TitleName))
                            {
                                if (tilesCellName == "artist")
                                {
                                    return string.Empty;
                                }

                                if (tilesCellName == "title")
                                {
                                    return serverItem.Genres;
                                }
                            }
                        }

                        // Shared final text for active items in both modes; for example, artist
                        // "A" and title "T" give "A - T".
                        return string.Format("{0} - {1}", serverItem.ArtistName, 
								    serverItem.TitleName);
                    }
                    else
                    {
                            // Inactive items ignore all recording and play flags: missing names
                            // give Genres, the artist or title cell gets its single name, and list
                            // mode or an unknown cell gets "A - T". tilesCellName is null outside
                            // tile mode, so neither cell test matches there.
                            if (String.IsNullOrEmpty(serverItem.ArtistName) ||
                                String.IsNullOrEmpty(serverItem.TitleName))
                            {
                                return serverItem.Genres;
                            }
                        
                            if (tilesCellName == "artist")
                                return serverItem.ArtistName;
                            if (tilesCellName == "title")
                                return serverItem.TitleName;

						    return string.Format("{0} - {1}", serverItem.ArtistName, 
								    serverItem.TitleName);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Conversion is one-way; any attempt to push text back from the target throws.
        /// </summary>
        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("convert back RTListServerItemTrackNameConvertor Not supported!");
        }
#endregion
    }

    /// <summary>
    /// Produces the Start button caption for mass ripping. The slots are: value[0] the text to
    /// embed while ripping is in progress, value[1] an EnumRippingButtonState, value[2] the
    /// in-progress flag, and value[3] the RTDataModel.
    /// </summary>
    public class StartMassRippingBtnTextConvertor : IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If is in design mode - return Starting
            if ((bool)DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement)).Metadata.DefaultValue)
            {
                // The default of IsInDesignModeProperty read from FrameworkElement metadata is
                // true inside the WPF designer, so there a fixed caption returns before any slot
                // is cast.
                return "Start";
            }

            string returnValue = string.Empty;
            // 1. Get count of stations for recording
            // 2. Get buttonState of StartMassRipping button
            string unrestrictedRecordingString = string.Empty;
            // The casts run before any state check, so each slot must already hold a value of its
            // cast type whenever Convert runs outside the designer.
            AutoRip.EnumRippingButtonState buttonState = (AutoRip.EnumRippingButtonState)(value[1]);
            bool isMassRippingInProgress = (bool)(value[2]);
            RTDataModel viewModel = (RTDataModel)(value[3]);
            // Only the Start state yields text; for every other button state the caption stays
            // empty and the view model is not touched.
            if (buttonState == EnumRippingButtonState.Start)
            {
                // In case when deactivated - we must do next:
                // we already started massive ripping and ripping tool is downloading songs
                // but it is limited for streaming and cannot do any more downloads due to temporary songs restriction.
                if (!isMassRippingInProgress)
                {
                // Outside an in-progress run, the embedded text is the not-allowed resource;
                // during a run it is whatever string the binding passed in value[0].
                unrestrictedRecordingString = 
                    GUIUtils.GetStringResource("IDS_MASS_RIPPING_NOT_ALLOWED_LABEL");
                }
                else
                {
                unrestrictedRecordingString = 
                    (string)(value[0]);
                }
                // As a side effect, every Start conversion stores the embedded text on the view
                // model, so that property changes whenever this binding is re-evaluated in Start
                // state.
                viewModel.PartialStartStopBtnText = unrestrictedRecordingString;
                // In ALL (STRIP, ENABLED, DISABLED) cases we need to show Start text (not Start {0} stations)
                string textTemplate = GUIUtils.GetStringResource("IDS_RADIO_START_STOP0");

                // When text is not empty
                if (!string.IsNullOrEmpty(unrestrictedRecordingString))
                {
                    // The template's {0} receives the embedded text; an empty or null embedded
                    // text leaves the whole caption empty instead of showing the bare template.
                    returnValue = string.Format(textTemplate, unrestrictedRecordingString);
                }
            }
            
            return returnValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("StartMassRippingBtnTextConvertor Not supported!");
        }
    }

    /// <summary>
    /// Produces the Stop or Disabled caption. The slots are: value[0] a string for the template's
    /// {1}, value[1] an int station count for {0}, and value[2] an EnumRippingButtonState.
    /// </summary>
    public class StopMassRippingBtnTextConvertor : IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string returnValue = string.Empty;
            if ((bool)DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement)).Metadata.DefaultValue)
            {
                returnValue = "Start {0} stations {1}";
                // The design-mode sample formats to "Start 5 stations Rock".
                return string.Format(returnValue, 5, "Rock");
            }

            // 0. Load General string
            // 1. Get count of stations for recording
            // 2. Get buttonState of StartMassRipping button
            string unrestrictedRecordingString = (string)(value[0]);
            // Unboxing with an int cast needs the boxed value to be exactly an int; a boxed long
            // or a string in this slot throws.
            int numberOfStationsForUnrestrictedRecording = (int)(value[1]);
            AutoRip.EnumRippingButtonState buttonState = (AutoRip.EnumRippingButtonState)(value[2]);
            // In case when deactivated - we must do next:
            // we already started massive ripping and ripping tool is downloading songs
            // but it is limited for streaming and cannot do any more downloads due to temporary songs restriction.
            if (buttonState == EnumRippingButtonState.Stop)
            {
                // Stop and Disabled each pick their own template. Any other state keeps
                // returnValue empty, and formatting an empty template returns empty text whatever
                // the arguments.
                returnValue = GUIUtils.GetStringResource("IDS_RADIO_START_STOP1");
            }
            else if (buttonState == EnumRippingButtonState.Disabled)
            {
                returnValue = GUIUtils.GetStringResource("IDS_RADIO_START_STOP2");
            }

            // When counter is not empty
            if (numberOfStationsForUnrestrictedRecording != 0)
            {
                // For example, a count of 3 with text "R" fills the template with {0}=3 and
                // {1}="R".
                return string.Format(returnValue, numberOfStationsForUnrestrictedRecording, unrestrictedRecordingString);
            }

            // A zero count is replaced by an empty string so the template shows no number, while
            // {1} still receives the text.
            return string.Format(returnValue, "", unrestrictedRecordingString);
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("StopMassRippingBtnTextConvertor Not supported!");
        }
    }

    /// <summary>
    /// Builds the text for a label row from value[0]; anything that is not an RTListLabelItem, null
    /// included, gives empty text.
    /// </summary>
    public class RTLabelItemTextConvertor : IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value[0] is RTListLabelItem)
            {
                RTListLabelItem label = value[0] as RTListLabelItem;
                // !!! Don't remove next 3 lines
                // If is in design mode - return Starting name
                if ((bool)DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement)).Metadata.DefaultValue)
                {
                    // The design-mode check sits after the type test, so in the designer a
                    // non-label value still returns empty text.
                    return label.Name;
                }
                else if (label.NavType == eRadioViewNavigationType.ToRecordFlat)
                {
                    // Flat recording labels show their Name unchanged, while tree-recording and
                    // wish-hunting labels ignore Name and fill their resource templates with
                    // Count.
                    return label.Name;
                }
                else if (label.NavType == eRadioViewNavigationType.ToRecordTree)
                {
                    return string.Format(GUIUtils.GetStringResource("IDS_RECORDING_STATIONS_LABEL_1"), label.Count);
                }
                else if (label.NavType == eRadioViewNavigationType.ToWishHunting)
                {
                    return string.Format(GUIUtils.GetStringResource("IDS_WISHHUNTING_STATIONS_LABEL_1"), label.Count);
                }
                else
                {
                    // Other labels append a non-zero count: Name "Rock" with Count 12 gives "Rock
                    // (12)", and with Count 0 just "Rock".
                    if (label.Count != 0)
                    {
                        return string.Format("{0} ({1})", label.Name, label.Count);
                    }
                    else
                    {
                        return label.Name;
                    }
                }
            }
            else
                return string.Empty;
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("RTLabelItemTextConvertor Not supported!");
        }
    }

    /// <summary>
    /// Builds the info-bar text from two int slots: value[0] fills {0} and value[1] fills {1} of
    /// the stations-available resource.
    /// </summary>
    public class RTInfoBarStationsCountConvertor : IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement)).Metadata.DefaultValue)
            {
                return string.Format("total:500 filtered: 8");
            }

            // 1. Get count of all
            // 2. Get count of non-filtered
            int limitStationsCount = (int)(value[0]);
            int filteredStationsCount = (int)(value[1]);
            return string.Format(GUIUtils.GetStringResource("IDS_TEXT_STATIONS_AVAILABLE"), limitStationsCount, filteredStationsCount);
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("RTInfoBarStationsCountConvertor Not supported!");
        }
    }

    /// <summary>
    /// Builds the breadcrumb text for the label item in value[0], stripping any parenthesized count
    /// so only the name remains.
    /// </summary>
    public class RTBreadcumbItemConvertor : IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // !!! Don't remove next 3 lines
            // If is in design mode - return Starting name
            if ((bool)DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement)).Metadata.DefaultValue)
            {
                return "Recording (12)";
            }

            // value[0] is cast without a type test, so it must be a non-null RTListLabelItem.
            RTListLabelItem labelItem = (RTListLabelItem)(value[0]);
            string returnValue = string.Empty;
            // Wish-hunting and tree-recording labels use their _0 resources, while every other
            // label uses its Name.
            if (labelItem.NavType == eRadioViewNavigationType.ToWishHunting)
            {
                returnValue = GUIUtils.GetStringResource("IDS_WISHHUNTING_STATIONS_LABEL_0");
            }
            else if (labelItem.NavType == eRadioViewNavigationType.ToRecordTree)
            {
                returnValue = GUIUtils.GetStringResource("IDS_RECORDING_STATIONS_LABEL_0");
            }
            else
            {
                returnValue = labelItem.Name;                
            }

            // A null resource or Name becomes empty text, because Regex.Replace rejects a null
            // input.
            if (returnValue == null)
            {
                returnValue = string.Empty;
            }

            // Every match of the count pattern is removed: "Rock (12)" gives "Rock" and
            // "Recording: (3)" gives "Recording". Text without a parenthesized number is returned
            // unchanged.
            return Regex.Replace(returnValue, regPatternToRemoveCount, string.Empty);
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("RTBreadcumbItemConvertor Not supported!");
        }

        /// <summary>
        /// The pattern matches optional spaces and colons, then "(", optional spaces and one or
        /// more digits, then ")". A space before the closing bracket, as in "( 12 )", prevents a
        /// match.
        /// </summary>
        static string regPatternToRemoveCount = @"\s*:*\s*(\()\s*?\d+?(\))";
    }


    /// <summary>
    /// Maps a detection-rate name to one of four strings that must be set on the converter's
    /// properties.
    /// </summary>
    public class SongDetectionRateToTextConverter : IValueConverter
    {
        // Here are IDS_TAGS strings
        public string Unrestricted { get; set; }
        public string Medium { get; set; }
        public string Good { get; set; }  
        public string Verygood { get; set; }
        
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only string input is handled. Enum.Parse is told to ignore case, so "TagsGood" and
            // "tagsgood" both map to Good.
            if (value is string)
            {
                try
                {
                    // A name that is not an enum member throws inside the try, the message goes to
                    // the trace output, and empty text is returned. A numeric string parses to
                    // that underlying value and also returns empty unless it equals one of the
                    // four members.
                    switch ((eSongDetectionRate)Enum.Parse(typeof(eSongDetectionRate), (string)value, true))
                    {
                        case eSongDetectionRate.tagsUnrestricted: return this.Unrestricted;
                        case eSongDetectionRate.tagsNormal: return this.Medium;
                        case eSongDetectionRate.tagsGood: return this.Good;
                        case eSongDetectionRate.tagsVeryGood: return this.Verygood;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
            }
            return string.Empty;
        }
        
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("Not supported!");
        }
    }

    /// <summary>
    /// Uses the same parsing as the text converter but returns a boxed int: 0, 2, 4 or 6 for the
    /// four rates in the order listed, and -1 for any other input or parse failure.
    /// </summary>
    public class SongDetectionRateTextToIconConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string)
            {
                try
                {
                    switch ((eSongDetectionRate)Enum.Parse(typeof(eSongDetectionRate), (string)value, true))
                    {
                        case eSongDetectionRate.tagsUnrestricted: return 0;
                        case eSongDetectionRate.tagsNormal: return 2;
                        case eSongDetectionRate.tagsGood: return 4;
                        case eSongDetectionRate.tagsVeryGood: return 6;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.Message);
                }
            }
            return -1;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("Not supported!");
        }
    }

    /// <summary>
    /// Builds the tooltip for a recording timer from four slots: value[0] status, value[1] stop
    /// code, value[2] item count and value[3] failed-item count. Both counts are cast to int even
    /// when the chosen message does not use them.
    /// </summary>
    public class RecTimerStatusToTooltipConvertor : IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string returnValue = string.Empty;
            eRecordingTimerStatus performedStatus = (eRecordingTimerStatus)(value[0]);
            eRecordingTimerStopCode performedStopCode = (eRecordingTimerStopCode)(value[1]);
            int countItems = (int)value[2];
            int countFailedItems = (int)value[3];

            // Performed timers report counts. A scheduled-limit success passes only countItems,
            // while cancelled, error, shutdown and failed-limit codes pass both; for example, 10
            // items with 2 failures fill {0}=10 and {1}=2.
            if (eRecordingTimerStatus.Performed == performedStatus)
            {
                if (eRecordingTimerStopCode.SuccessScheduledLimit == performedStopCode)
                {
                    returnValue = string.Format(GUIUtils.GetStringResource("IDS_RECTIMER_SUCCESS_CODE1"), countItems);
                }
                else if (eRecordingTimerStopCode.Cancelled == performedStopCode)
                {
                    returnValue = string.Format(GUIUtils.GetStringResource("IDS_RECTIMER_CANCEL_CODE2"), countItems, countFailedItems);
                }
                else if (eRecordingTimerStopCode.Error == performedStopCode)
                {
                    returnValue = string.Format(GUIUtils.GetStringResource("IDS_RECTIMER_CANCEL_CODE3"), countItems, countFailedItems);
                }
                else if (eRecordingTimerStopCode.Shutdown == performedStopCode)
                {
                    returnValue = string.Format(GUIUtils.GetStringResource("IDS_RECTIMER_CANCEL_CODE4"), countItems, countFailedItems);
                }
                else if (eRecordingTimerStopCode.SuccessFailedLimit == performedStopCode)
                {
                    returnValue = string.Format(GUIUtils.GetStringResource("IDS_RECTIMER_CANCEL_CODE1"), countItems, countFailedItems);
                }
            }
            else if (eRecordingTimerStatus.Missed == performedStatus)
            {
                // Missed timers use fixed resources with no counts, one per stop code. Any other
                // stop code, or any status other than Performed or Missed, gives empty text.
                if (eRecordingTimerStopCode.Expired == performedStopCode)
                {
                    returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_FAILED_CODE4");
                }
                else if (eRecordingTimerStopCode.DiskspaceNotAvailable == performedStopCode)
                {
                    returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_FAILED_CODE5");
                }
                else if (eRecordingTimerStopCode.MaxRecordingTime == performedStopCode)
                {
                    returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_FAILED_CODE3");
                }
                else if (eRecordingTimerStopCode.Offline == performedStopCode)
                {
                    returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_FAILED_CODE2");
                }
                else if (eRecordingTimerStopCode.NotAvailable == performedStopCode)
                {
                    returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_FAILED_CODE1");
                }
            }
            return returnValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("RecTimerStatusToTooltipConvertor ConvertBack not supported!");
        }
    }

    /// <summary>
    /// Builds the short status text for a recording timer from value[0] status, value[1] stop code
    /// and value[2] a success flag.
    /// </summary>
    public class RecTimerStatusToTextConvertor : IMultiValueConverter
    {
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string returnValue = string.Empty;
            eRecordingTimerStatus performedStatus = (eRecordingTimerStatus)(value[0]);
            eRecordingTimerStopCode performedStopCode = (eRecordingTimerStopCode)(value[1]);
            bool isSuccessfullyPerformed = (bool)value[2];
            
            // Statuses with no case here leave the text empty.
            switch (performedStatus)
            {
                case eRecordingTimerStatus.Scheduled:
                    {
                        returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_SCHEDULED");
                        break;
                    }
                case eRecordingTimerStatus.Starting:
                    {
                        returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_STARTING");
                        break;
                    }
                case eRecordingTimerStatus.InProgress:
                    {
                        returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_RUNNING");
                        break;
                    }
                case eRecordingTimerStatus.Stopping:
                    {
                        returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_STOPING");
                        break;
                    }
                case eRecordingTimerStatus.Performed:
                    {
                        // Order matters here: a scheduled-limit stop and a cancellation are named
                        // before the success flag is consulted, so a cancelled timer reads as
                        // cancelled even when the flag is true. For other stop codes, the flag
                        // chooses between partial success and failure.
                        if (performedStopCode == eRecordingTimerStopCode.SuccessScheduledLimit)
                        {
                            returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_SUCCESSFULLY");
                        }
                        else if (eRecordingTimerStopCode.Cancelled == performedStopCode)
                        {
                            returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_CANCELD");
                        }
                        else if (isSuccessfullyPerformed)
                        {
                            returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_PARTIAL_SCUCCESSFULLY");
                        }
                        else
                        {
                            returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_FAILED");
                        }
                        break;
                    }
                case eRecordingTimerStatus.Missed:
                    {
                        // Max retry interval expired after {0} hours and {1} minutes.
                        // This is the RecTimerStatus::StopCode::Expired case
                        if (eRecordingTimerStopCode.Expired == performedStopCode)
                        {
                            // Only the Expired code reads as missed; every other Missed stop code
                            // shows the failed text.
                            returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_MISSED");
                        }
                        else // all other cases
                        {
                            returnValue = GUIUtils.GetStringResource("IDS_RECTIMER_STATUS_FAILED");
                        }
                        break;
                    }

            }
            return returnValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("RecTimerStatusToTextConvertor ConvertBack not supported!");
        }
    }
}
