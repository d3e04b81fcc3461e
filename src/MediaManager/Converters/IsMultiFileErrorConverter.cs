/*
 * Returns true when a FileErrorTypes value has more than one error flag set, and false for any
 * other input.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using MediaManager;

namespace CytaRo.MediaManager.Converters
{
    public class IsMultiFileErrorConverter : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is FileErrorTypes errorType ? IsMultiError(errorType) : false;
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		private static bool IsMultiError(FileErrorTypes type)
		{
			// Counts the named non-None members whose bits are all present in the value; for
			// example, two single-bit flags set give 2, so the result is true.
			var setFlagsCount = Enum.GetValues(typeof(FileErrorTypes)).OfType<FileErrorTypes>()
				.Count(e => e != FileErrorTypes.None && type.HasFlag(e));
			return setFlagsCount > 1;
		}
	}
}
