/*
 * Computes the midpoint, in the timeline's units, of the part of an audio interval's fade-in or
 * fade-out that falls inside the displayed TimeInterval, or -1 when that part is empty or the
 * inputs are not the expected types.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using TormeraComponents.FileEditor;
using TormeraComponents.FileEditor.Audio;

namespace CytaRo.AudioCutter {
	public class GetPlayButtonPositionConverter : IMultiValueConverter {
		/// <summary>
		/// True measures from Start to FadeInEnd; false measures from FadeOutStart to End.
		/// </summary>
		public bool ForFadeIn { get; set; }

		#region IMultiValueConverter Members

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			if (values.Length >= 2 &&
				values[0] is TimeInterval canvasTi &&
				values[1] is AudioTimeInterval play) {

				double actualSPos, actualEPos;
				if (ForFadeIn) {
					actualSPos = Math.Max(canvasTi.Start, play.Start);
					actualEPos = Math.Min(canvasTi.End, play.FadeInEnd);
				} else {
					actualSPos = Math.Max(canvasTi.Start, play.FadeOutStart);
					actualEPos = Math.Min(canvasTi.End, play.End);
				}

				// Example: canvas 10 to 50 and fade-in 5 to 20 clip to 10 to 20, giving 15; a fade
				// lying wholly outside the canvas leaves start greater than end, so -1 is
				// returned.
				if (actualSPos <= actualEPos)
					return (actualSPos + actualEPos) / 2;
			}

			return -1d;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}

		#endregion
	}
}
