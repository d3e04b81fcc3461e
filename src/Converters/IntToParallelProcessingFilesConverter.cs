using System;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.Converters
{
	/// <summary>
	/// Formats a parallel file count as the count followed by a localized suffix, for example 3
	/// becomes "3 " plus the suffix.
	/// </summary>
	[ValueConversion(typeof(uint), typeof(string))]
    public class IntToParallelProcessingFilesConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Value must be a boxed uint. Another integer type throws on the unboxing cast.
            uint intValue = (uint)value;
			return UintToString(intValue);
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
            string strValue = (string)value;
			return StringToUint(strValue);
		}

		/// <summary>
		/// ToString for external use: to convert a xx value to its matching string 
		/// </summary>
		/// <param name="count"></param>
		/// <returns></returns>
		public static string UintToString(uint count)
		{
			return string.Format("{0} ", count) + GUIUtils.GetResource("MaxSimultaneousEncodings_Files");
		}

		/// <summary>
		/// Convert back fro external use. 
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static uint StringToUint(string str)
        {
			// Removes the suffix before parsing, so both the suffix and this parser must use the
			// same resource text.
			string val = str.Replace(GUIUtils.GetStringResource("MaxSimultaneousEncodings_Files"), "").Trim();

			uint count = 1;
			// Text that cannot be parsed falls back to 1 parallel file, never 0.
			if (!uint.TryParse(val, out count))
				count = 1;

			return count;
		}
    }
}
