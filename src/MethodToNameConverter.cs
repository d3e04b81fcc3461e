using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

using Capture;

namespace CytaRo
{
	/// <summary>
	/// Value converter that forwards each call to one of two inner converters, chosen by whether
	/// the value is an audio CaptureSessionMethod. Both inner converters must be assigned before
	/// use, and the value must be a CaptureSessionMethod, or the cast throws. ConvertBack also
	/// chooses by the incoming value.
	/// </summary>
	public class MethodToNameConverter : IValueConverter
	{
        public IValueConverter AudioMethodConverter
        {
            get;
            set;
        }

        public IValueConverter VideoMethodConverter
        {
            get;
            set;
        }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			CaptureSessionMethod method = (CaptureSessionMethod)value;

			if (IsAudio(method))
				return AudioMethodConverter.Convert(value, targetType, parameter, culture);
			else
				return VideoMethodConverter.Convert(value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			CaptureSessionMethod method = (CaptureSessionMethod)value;

			if (IsAudio(method))
				return AudioMethodConverter.ConvertBack(value, targetType, parameter, culture);
			else
				return VideoMethodConverter.ConvertBack(value, targetType, parameter, culture);
		}

		/// <summary>
		/// Three methods count as audio; every other method value is routed to the video converter.
		/// </summary>
		private bool IsAudio(CaptureSessionMethod method)
		{
			return (method == CaptureSessionMethod.GetAudioAndVideo ||
				method == CaptureSessionMethod.GetAudioOnly ||
				method == CaptureSessionMethod.GetRadio);
        }
	}
}
