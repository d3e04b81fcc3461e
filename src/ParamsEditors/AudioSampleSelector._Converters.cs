/*
 * Converters for the sample selector's chart overlay: they map a time to a chart point and back,
 * build the rectangle for a selected sample, and derive a translucent fill from a stroke brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using CytaRo.Converters;
using ImproveFiles.Preview;
using ImproveFiles.AudioImprover;

namespace CytaRo.ParamsEditors
{
	public class TimeToPointConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Non-double input maps to the origin; ConvertBack returns the point's X, or 0 for
			// anything else.
			return new Point(value is double ? (double)value : 0, 0);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is Point ? ((Point)value).X : 0;
		}
	}

	public class GetRectangleGeometryConverter : OneWayConverter<double>
	{
		protected override object Convert(double sampleLength, object parameter)
		{
			// Centers the rectangle horizontally on zero with the sample's width, so length 5
			// spans −2.5 to 2.5; vertically it extends a fixed distance both ways.
			return new RectangleGeometry(new Rect(-sampleLength / 2, -(786.408 * 50), sampleLength, 786.408 * 50 * 2));
		}

		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return base.Convert(value, targetType, parameter, culture);
		}
	}

	public class GetSampleLengthFillBrush : OneWayConverter<Brush>
	{
		protected override object Convert(Brush stroke, object parameter)
		{
			if (stroke == null)
				return null;

			// Clones the brush so the shared stroke keeps its opacity, then freezes the copy when
			// allowed.
			Brush clone = stroke.Clone();
			clone.Opacity = 0.2;
			if (clone.CanFreeze) clone.Freeze();
			return clone;
		}
	}
}
