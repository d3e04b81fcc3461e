/*
 * Turns a country code string bound from XAML into a frozen flag image loaded from the
 * application's embedded resources, returning null whenever no image can be produced; the binding
 * entry point hands strings to the static overload, which code can also call directly.
 */
using log4net;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;


namespace CytaRo.Converters
{
	public class CountryToFlagConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Non-string values, including null, fall through to a null result.
			string country = value as string;

			if (country != null)
			{
				return Convert(country);
			}

			return null;
		}

		public static BitmapImage Convert(string countryCode)
		{
			if (string.IsNullOrEmpty(countryCode))
			{
				return null;
			}

			try
			{
				string packUriString = string.Format("pack://application:,,,/CytaRo;component/Resources/common/countryflags/{0}.png", countryCode);
				BitmapImage img = new BitmapImage(new Uri(packUriString));
				// Freezing makes the image read-only so one instance can be shared across threads
				// and bindings.
				img.Freeze();
				return img;
			}
			catch (Exception ex)
			{
				// Any failure building the URI or loading the resource is logged and turned into
				// null, so a missing flag leaves the target empty instead of breaking the binding.
				LogManager.GetLogger(typeof(CountryToFlagConverter)).ErrorFormat("failed to get country flag for '{0}': {1}", countryCode, ex);
				return null;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("CountryFlagsConverter ConvertBack not supported!");
		}
		#endregion
	}
}
