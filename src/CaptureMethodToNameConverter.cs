/*
 * Turns a capture-method item into display text for a WPF binding by passing its inner
 * Method.Method value to the audio or video session-type converter, picked by the item's IsMusic
 * flag. Any other input gives an empty string, and converting back throws.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using CytaRo.CaptureConverters;
using Dashboard;

namespace CytaRo
{
	public class CaptureMethodToNameConverter : System.Windows.Data.IValueConverter
	{
		#region IValueConverter Members
		/// <summary>
		/// Static, so one audio and one video converter are shared by every instance of this
		/// converter instead of being created per Convert call.
		/// </summary>
		static AudioSessionTypeToNameConverter audioSessionTypeToNameConverter = new AudioSessionTypeToNameConverter(); 
		static VideoSessionTypeToNameConverter videoSessionTypeToNameConverter = new VideoSessionTypeToNameConverter(); 

		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			Object item = String.Empty;

			if (value is Dashboard.GlobalCaptureMethodItem) {
				Dashboard.GlobalCaptureMethodItem methodItem = value as Dashboard.GlobalCaptureMethodItem;

				if (methodItem.IsMusic)
					item = audioSessionTypeToNameConverter.Convert((object)methodItem.Method.Method, targetType, parameter, culture);
				else
					item = videoSessionTypeToNameConverter.Convert((object)methodItem.Method.Method, targetType, parameter, culture);

			}

			return item;
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("CaptureMethodToNameConverter.ConvertBack not implemented!");
		}

		#endregion
	}
}
