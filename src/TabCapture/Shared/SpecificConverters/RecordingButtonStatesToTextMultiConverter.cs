/*
 * Produces the label for a recording button from the controller state, the source state, a source
 * name and a parameter naming the button role. The localized strings are fetched once in the
 * constructor. The two subclasses only swap the record label for audio or video wording. Any input
 * the rules do not cover yields the literal "Unset text" rather than null or an empty string.
 */
using TormeraCapture.Shared.AudioVideoRecording.Model;
using BelsaTra.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class RecordingButtonStatesToTextMultiConverterForAudio : RecordingButtonStatesToTextMultiConverter
    {
        /// <summary>
        /// This overrides the virtual record label, which is read only for an Idle controller with
        /// a Configured source.
        /// </summary>
        protected override string actionRecordText => GUIUtils.GetStringResource("IDS_Record_Audio");
    }

    public class RecordingButtonStatesToTextMultiConverterForVideo : RecordingButtonStatesToTextMultiConverter
    {
        protected override string actionRecordText => GUIUtils.GetStringResource("IDS_Record_Video");
    }

    public class RecordingButtonStatesToTextMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// UNSET_TEXT is returned for any unmatched input. CannotBeHooked is returned as this
        /// literal name, not as a localized string.
        /// </summary>
        private const string UNSET_TEXT = "Unset text";
        private const string CANNOT_BE_HOOKED = "CannotBeHooked";

        private readonly string actionStopText;
        private readonly string actionCancelText;
        private readonly string actionBackText;
        private readonly string actionStartText;
        private readonly string actionRestartText;
        private readonly string actionTryAgainText;
        private readonly string actionItIsInstalledText;
        private readonly string actionSaveText;
        private readonly string actionPerformanceStartText;
        private readonly string actionPlaybackDetectedText;

        /// <summary>
        /// This is a property rather than a field so subclasses can override it; the resource
        /// lookup runs on each use instead of once in the constructor.
        /// </summary>
        protected virtual string actionRecordText => GUIUtils.GetStringResource("IDS_Record");
        
        /// <summary>
        /// This field is shared by each converter instance and reset at the start of every Convert
        /// call, so a reused instance never returns the previous call's text.
        /// </summary>
        private string buttonStateText = string.Empty;

        public RecordingButtonStatesToTextMultiConverter()
        {
            actionStopText = GUIUtils.GetStringResource("IDS_Stop");
            actionCancelText = GUIUtils.GetStringResource("IDS_Cancel");
            actionBackText = GUIUtils.GetStringResource("IDS_Back");
            // The start and restart strings are used as format strings: Convert passes the source
            // name to them as argument 0.
            actionStartText = GUIUtils.GetStringResource("RecordingWindow_SourceState_StartNeeded_Text");
            actionRestartText = GUIUtils.GetStringResource("RecordingWindow_SourceState_RestartNeeded_Text");
            actionTryAgainText = GUIUtils.GetStringResource("RecordingWindow_SourceState_TryAgain_Text");
            actionItIsInstalledText = GUIUtils.GetStringResource("RecordingWindow_SourceState_ItIsInstalled_Text");
            actionSaveText = GUIUtils.GetStringResource("IDS_Save");
            actionPerformanceStartText = GUIUtils.GetStringResource("IDS_Start");
            actionPlaybackDetectedText = GUIUtils.GetStringResource("CaptureVideo_RecordingPreviewPanel_VideoPlaybackDetectedButton_Text");
        }

        [SuppressMessage("Style", "IDE0072:Add missing cases")]
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            buttonStateText = UNSET_TEXT;
            // Unlike the style converter, values[2] must also be a string source name; if it is
            // missing, every result is the unset text.
            if (values != null && values[0] is RecordingControllerState recordingControllerState &&
                values[1] is RecordingSourceState recordingSourceState &&
                values[2] is string sourceName &&
                parameter is string actionStateName &&
                !string.IsNullOrEmpty(actionStateName))
            {
#pragma warning disable IDE0010 // Add STRING cases
                if (string.Equals(actionStateName, "type_cancel"))
                {
                    // For the cancel role, the text is Stop while Recording and Cancel in every
                    // other controller state.
                    buttonStateText = recordingControllerState == RecordingControllerState.Recording ? actionStopText : actionCancelText;
                }
                else if (string.Equals(actionStateName, "type_action"))
                {
                    switch (recordingControllerState)
                    {
                        case RecordingControllerState.Idle:

                            // For an Idle controller the source state picks the text; a source
                            // state not listed here leaves the unset text.
                            switch (recordingSourceState)
                            {
                                case RecordingSourceState.Configured:
                                    buttonStateText = actionRecordText;
                                    break;

                                case RecordingSourceState.StartNeeded:
                                    // For example, a StartNeeded source named Mic gives
                                    // actionStartText formatted with "Mic" as argument 0.
                                    buttonStateText = string.Format(actionStartText, sourceName);
                                    break;

                                case RecordingSourceState.RestartNeeded:
                                    buttonStateText = string.Format(actionRestartText, sourceName);
                                    break;

                                case RecordingSourceState.ItIsInstalled:
                                    buttonStateText = actionItIsInstalledText;
                                    break;

                                case RecordingSourceState.TryAgain:
                                    buttonStateText = actionTryAgainText;
                                    break;

                                case RecordingSourceState.CannotBeHooked:
                                    buttonStateText = CANNOT_BE_HOOKED;
                                    break;
                            }
                            break;

                        case RecordingControllerState.Paused:
                            buttonStateText = actionSaveText;
                            break;

                        // Recording maps to the back text on the action role, while the cancel
                        // role shows Stop in the same state.
                        case RecordingControllerState.Recording:
                            buttonStateText = actionBackText;
                            break;

                        case RecordingControllerState.Failed:
                            buttonStateText = actionTryAgainText;
                            break;

                        // Performance needs values[3] and values[4] true and values[5] a bool:
                        // true gives the start text and false the playback-detected text. Any
                        // other combination keeps the unset text.
                        case RecordingControllerState.Performance:
                            if (values[3] != DependencyProperty.UnsetValue && (bool)values[3] &&
                                values[4] != DependencyProperty.UnsetValue && (bool)values[4] &&
                                values[5] != DependencyProperty.UnsetValue && values[5] is bool)
                            {
                                bool flag = (bool)values[5];
                                buttonStateText = flag ? actionPerformanceStartText : actionPlaybackDetectedText;
                            }
                            break;
                    }
                }
            }

            return buttonStateText;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported; converting back always throws.
            throw new NotImplementedException("RecordingButtonStatesToTextMultiConverter ConvertBack not supported!");
        }

    }
}
