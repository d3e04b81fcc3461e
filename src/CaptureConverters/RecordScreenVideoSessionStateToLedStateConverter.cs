/*
 * Maps a recording session state to an LED state and returns it as an int. Only Recording lights
 * the record LED, and Error and Saving both show the error LED. Every other listed state, null,
 * and any number outside the listed states stay inactive.
 */
using TormeraComponents;
using System;
using System.Windows.Data;

namespace CytaRo.CaptureConverters
{
    public class RecordScreenVideoSessionStateToLedStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The inactive default covers null and any integer that matches no case below.
            ELedState state = ELedState.InActive;
            if (value != null)
            {
                // The value passes through GenUtils.ObjectToInt and is then cast to the enum, so
                // the switch works on the numeric state.
                switch ((Capture.RecordScreenVideoSessionState)BelsaTra.Utils.GenUtils.ObjectToInt(value))
                {
                    case Capture.RecordScreenVideoSessionState.Done:
                        state = ELedState.InActive;
                        break;
                    case Capture.RecordScreenVideoSessionState.Starting:
                        state = ELedState.InActive;
                        break;
                    case Capture.RecordScreenVideoSessionState.Searching:
                        state = ELedState.InActive;
                        break;
                    case Capture.RecordScreenVideoSessionState.Recording:
                        state = ELedState.RecordState;
                        break;
                    case Capture.RecordScreenVideoSessionState.Error:
                        state = ELedState.ErrorState;
                        break;
                    // Saving uses the error LED, the same as Error.
                    case Capture.RecordScreenVideoSessionState.Saving:
                        state = ELedState.ErrorState;
                        break;
                    case Capture.RecordScreenVideoSessionState.DiscForward:
                        state = ELedState.InActive;
                        break;
                }
            }
            // Returned as an int rather than as ELedState, so the binding target receives the
            // numeric LED state.
            return (int)state;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("RecordScreenVideoSessionStateToLedStateConverter ConvertBack not supported!");
        }
    }
}
