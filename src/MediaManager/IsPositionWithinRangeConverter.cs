using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Checks whether the provided position is within range. With parameter "Visible" it
	/// resolves to Visible on success and Collapsed otherwise; without it, it resolves to a bool.
	/// </summary>
	/// <remarks>
	/// The check uses an exclusive upper bound (so it becomes
	/// "position >= from AND position &lt; to").
	/// </remarks>
	public class IsPositionWithinRangeConverter : IMultiValueConverter
	{
		/// <summary>
		/// Conversion from values[0] = startIncl, values[1] = endExcl, values[2] = position, parameter = "Visible" for a visibility result
		/// to a visibility enum value or a bool.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Any non-double input makes the result false, and so Collapsed in Visible mode.
			bool result =
				values[0] is double startIncl &&
				values[1] is double endExcl &&
				values[2] is double position &&
				startIncl <= position && position < endExcl;

			// Without the "Visible" parameter the boolean is returned as is
			if (parameter as string != "Visible")
			{
				return result;
			}

			return result ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Method not implemented as it's not supposed to be used.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			// Not supposed to be used
			throw new NotImplementedException();
		}
	}
}
