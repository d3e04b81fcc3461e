using log4net;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Converters
{
	public class HeadlineMaxWidthConverter : IMultiValueConverter
	{
		private double getCurrentControlWidth(object visibility, object width)
		{
			double retValue = 0; //ControlWidth == Infinity is ok in case there are no other controls
			//if visible - subtract the element control width from headline width calculation
			if (visibility is Visibility && ((Visibility)visibility == Visibility.Visible) &&
				width is double && !Double.IsNaN((double)width))
			{
				retValue = (double)width;
			}

			return retValue;
		}

		/// <summary>
		/// values[0] is the available width, followed by a Visibility/Width pair per control.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values.Length > 0)
			{
				// Throws if values[0] is not a boxed double.
				double newMaxWidth = (double)values[0];
				if (!Double.IsNaN(newMaxWidth) && (newMaxWidth > 0))
				{
					//ArraySize = 1st element + 2 elements (Visibility and Width) for each control
					int controlsCount = (values.Length - 1) / 2;

					//substract width of each control from the screen width
					for (int i = 1; i < values.Length - 1;  i += 2)
					{
						//get current control width in case the control is visible
						newMaxWidth -= getCurrentControlWidth(values[i], values[i + 1]);

						//if not many controls are visible - get us outta here
						if (newMaxWidth < 0)
						{
							break;
						}
					}

					// Any nonpositive or NaN result maps to infinity, i.e. no limit; e.g. 300 -
					// 120 - 200 gives infinity.
					if (newMaxWidth > 0)
						return newMaxWidth;
				}
			}

			return Double.PositiveInfinity;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
