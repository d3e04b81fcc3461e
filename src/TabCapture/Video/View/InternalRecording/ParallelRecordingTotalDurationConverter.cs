/*
 * Converts a uint second count into TimeSpan's constant "c" format, so 3725 becomes "01:02:05".
 * Zero, or any value that is not a uint, gives an empty string. The conversion works in one
 * direction only.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace CytaRo.TabCapture.Video.View.InternalRecording;

public class ParallelRecordingTotalDurationConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is uint totalSeconds)
		{
			if (totalSeconds > 0)
			{
				TimeSpan timeSpan = TimeSpan.FromSeconds(totalSeconds);
				return timeSpan.ToString(@"c");
			}
		}
		return string.Empty;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotImplementedException("ParallelRecordingTotalDurationConverter ConvertBack not supported!");
	}
}
