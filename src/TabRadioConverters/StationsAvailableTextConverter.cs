using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.TabRadioConverters
{
	/// <summary>
	/// values[0] is the available count, values[1] the filtered count, and optional values[2] a
	/// bool. TextFormat gets {0} = filtered and {1} = available. It returns an empty string when
	/// the format is empty, fewer than two values are given, any value is null or unparsable, or
	/// available ≤ 0.
	/// </summary>
	public class StationsAvailableTextConverter : IMultiValueConverter 
	{
		public string TextFormat { get; set; }

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (!String.IsNullOrEmpty(TextFormat) && 
				values != null && values.GetLength(0) >= 2 && values[0] != null && values[1] != null)
			{
				int available = 0;

				if (int.TryParse(values[0].ToString(), out available))
				{
					if (available > 0)
					{
						int filtered = 0; 
						if (int.TryParse(values[1].ToString(), out filtered))
						{
							// should never be the case, but just in case
							if (available < filtered)
							{
								// For example, available 5 and filtered 12 become 12 and 5.
								int temp = available;
								available = filtered;
								filtered = temp;
							}

							// if only one parameter is set, by default it is available 
							// if you do not want that behavior you need to check
							// and set the flag to false.
							if (values.GetLength(0) >= 3 && values[2] != null)
							{
								// A value that is not a bool leaves filtered unchanged. A false
								// value gives "0 / 10" for format "{0} / {1}".
								bool checkForFiltered = false;
								if (bool.TryParse(values[2].ToString(), out checkForFiltered))
								{
									if (checkForFiltered == false)
									{
										filtered = 0;
									}
								}                                
							}                                                      

							return String.Format(TextFormat, filtered, available);
						}
					}
				}
			}

			return String.Empty;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("StationsAvailableTextConverter ConvertBack not supported!");
		}

	}
}
