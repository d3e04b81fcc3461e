/*
 * Three converters for parallel recording display. The first turns a recorded and total duration
 * into a percentage string. The second computes an integer progress for one part from recorded
 * time, total time, part count and a completion flag. The third builds the localized start-time
 * text for a part. The first two keep their working values in instance fields, so the progress
 * converter returns its last computed value when new inputs do not qualify. ConvertBack throws in
 * all three.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    public class ParallelRecordingDurationToSummaryMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Working values are overwritten on each call that passes the input checks; nothing else
        /// reads them.
        /// </summary>
        private double recordedDuration;
        private double totalDuration;
        private double result;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >= 2
                && values[0] != DependencyProperty.UnsetValue
                && values[1] != DependencyProperty.UnsetValue)
            {
                recordedDuration = System.Convert.ToDouble(values[0]);
                totalDuration = System.Convert.ToDouble(values[1]);
                if (recordedDuration > 0 && totalDuration > 0)
                {
                    // Example: recorded 45 and total 120 give 4500 / 120 = 37.5; the result is
                    // rounded to two decimals, and the next line caps it at 100.
                    result = Math.Round((double)((recordedDuration) * 100.0) / totalDuration, 2);
                    result = result > 100.0 ? 100.0 : result;

                    return $"{result}%";
                }
            }

            // Returned when an input is unset or either duration is zero or negative.
            return String.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(ParallelRecordingDurationToSummaryMultiConverter)} ConvertBack not supported!");
        }
    }

    public class ParallelRecordingParametersToProgressMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Starts at 0 and is only reassigned when inputs qualify, so unset or non-positive inputs
        /// return the previous result.
        /// </summary>
        private int progress;
        private int recordedDuration;
        private int totalDuration;
        private int numberOfParallelParts;
        private bool isRecordingCompleted;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >= 4
                && values[0] != DependencyProperty.UnsetValue
                && values[1] != DependencyProperty.UnsetValue
                && values[2] != DependencyProperty.UnsetValue
                && values[3] != DependencyProperty.UnsetValue)
            {
                // The fourth value must be a boxed bool; when it is true, progress is 100 whatever
                // the durations are.
                isRecordingCompleted = (bool)values[3];
                if (isRecordingCompleted)
                {
                    progress = 100;
                }
                else
                {
                    recordedDuration = System.Convert.ToInt32(values[0]);
                    totalDuration = System.Convert.ToInt32(values[1]);
                    numberOfParallelParts = System.Convert.ToInt32(values[2]);

                    // Example: total 600 with 3 parts gives 600 + 2 * 30 - 3 - 2 = 655.
                    totalDuration = totalDuration + (numberOfParallelParts - 1) * 30 - numberOfParallelParts - 2;
                    if (recordedDuration > 0 && totalDuration > 0 && numberOfParallelParts > 0)
                    {
                        // Integer division throughout: 655 / 3 = 218, so a recorded 109 gives
                        // 10900 / 218 = 50. The result is not capped at 100.
                        progress = (recordedDuration * 100) / (totalDuration / numberOfParallelParts);
                    }
                }
            }
            return progress;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(ParallelRecordingParametersToProgressMultiConverter)} ConvertBack not supported!");
        }
    }

    public class ParallelRecordingParametersToStartTimeMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// The format string is loaded once for each converter instance, when it is constructed.
        /// </summary>
        private readonly string textFormat = BelsaTra.Utils.GUIUtils.GetStringResource("ParallelRecording_PartItem_Initialization_Text");

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >= 3
                && values[0] != DependencyProperty.UnsetValue
                && values[1] != DependencyProperty.UnsetValue
                && values[2] != DependencyProperty.UnsetValue)
            {
                int progress = System.Convert.ToInt32(values[0]);
                int numberOfParts = System.Convert.ToInt32(values[1]);
                int totalDuration = System.Convert.ToInt32(values[2]);
                // Integer arithmetic divides first: total 600, 4 parts and progress 2 give 150 * 2
                // = 300 seconds, formatted "c" as 00:05:00. A part count of 0 throws
                // DivideByZeroException.
                int result = totalDuration / numberOfParts * progress;
                return string.Format(textFormat, TimeSpan.FromSeconds(result).ToString("c"));
            }

            // Unset inputs give a start time of zero, formatted as 00:00:00.
            return string.Format(textFormat, TimeSpan.FromSeconds(0).ToString("c"));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(ParallelRecordingParametersToStartTimeMultiConverter)} ConvertBack not supported!");
        }
    }
}
