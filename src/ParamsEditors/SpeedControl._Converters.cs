/*
 * Converts a speed fraction into the angle and arc endpoint drawn by the speed dial.
 */
using System;
using System.Windows;
using CytaRo.Converters;
using BelsaTra.Utils;

namespace CytaRo.ParamsEditors
{
	public class GetSpeedControlRotateAngleConverter : Converters.OneWayConverter<double>
	{
		protected override object Convert(double value, object parameter)
		{
			// After Clamp01, 0 gives 90°, 0.5 gives 0° and 1 gives −90°.
			return 90 - 180 * value.Clamp01();
		}
	}

	public class GetSpeedControlArcPointConverter : Converters.OneWayConverter<double>
	{
		protected override object Convert(double value, object parameter)
		{
			// Gives a point on a radius-50 half circle: 0 gives (−50, 0), 0.5 gives (0, 50) and 1
			// gives (50, 0).
			value = value.Clamp01();
			return new Point(
				-50 * Math.Cos(Math.PI * value),
				50 * Math.Sin(Math.PI * value));
		}
	}
}
