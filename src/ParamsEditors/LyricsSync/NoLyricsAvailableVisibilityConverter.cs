/*
 * Shows the no-lyrics notice only when the subtitle has no text, progress is exactly 1 and the
 * installed flag is true. Any other combination collapses it.
 */
using System;
using CytaRo.Converters;
using MediaManager;
using System.Windows;

namespace CytaRo.ParamsEditors.LyricsSync;

public class NoLyricsAvailableVisibilityConverter : OneWayMultiConverter<SubtitleFile, double, bool>
{
	public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		return base.Convert(values, targetType, parameter, culture);
	}

	protected override object Convert(SubtitleFile subtitle, double progress, bool isInstalled, object parameter = null)
	{
		// A null subtitle counts as having no text. Progress is compared exactly with 1, so 0.999
		// keeps the notice collapsed.
		return string.IsNullOrEmpty(subtitle?.Text) && progress == 1 && isInstalled ? Visibility.Visible : Visibility.Collapsed;
	}
}
