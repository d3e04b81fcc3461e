/*
 * Turns the current subtab selection into a boolean for the one-way IsEnabled binding on the
 * history navigation buttons, so history is available only on the subtabs listed here.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using ManagedInterfaces;

namespace CytaRo;

internal class SubtabToHistoryFeatureEnabledConverter : IValueConverter
{
	#region Methods - Public

	public object Convert(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		// Null or any non-subtab value yields false, which disables the buttons.
		if (value is not TormeraTabViews subtab)
		{
			return false;
		}

		// None and any value not listed fall through to false; a newly added subtab stays disabled
		// until it gets an arm here.
		var result = subtab switch
		{
			TormeraTabViews.None => false,
			TormeraTabViews.Library => true,
			TormeraTabViews.Convert => true,
			TormeraTabViews.Export => true,
			TormeraTabViews.StemSplitter => true,
			TormeraTabViews.AI => true,
			TormeraTabViews.AudioImprover => true,
			TormeraTabViews.VideoImprover => true,
			TormeraTabViews.UpscaleVideo => true,
			TormeraTabViews.Transcriber => true,
			TormeraTabViews.BoostSpeech => true,
			TormeraTabViews.MultiplyFPS => true,
			TormeraTabViews.Normalize => true,
			TormeraTabViews.SampleRate => true,
			TormeraTabViews.ColorImprover => true,
			TormeraTabViews.FixMyAudio => true,
			TormeraTabViews.AdvancedMedia => true,
			TormeraTabViews.ImproveVideo => true,
			TormeraTabViews.AudioVideoLab => true,
			TormeraTabViews.SvpImporter => true,
			_ => false
		};

		return result;
	}

	public object ConvertBack(object value, Type targetType,
		object parameter, CultureInfo culture)
	{
		// Only one-way bindings work; a two-way binding would throw here.
		throw new NotSupportedException();
	}
	
	#endregion
}
