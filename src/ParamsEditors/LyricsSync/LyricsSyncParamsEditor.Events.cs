/*
 * Handles the editor's events. A language switch selects the matching language entry in the view
 * model. On load, a signal overlay and a geometry item are added to the sample chart, each styled
 * from resources.
 */
using System;
using ImproveFiles.LyricsSync;
using System.Linq;
using System.Windows;

namespace CytaRo.ParamsEditors.LyricsSync;

public partial class LyricsSyncParamsEditor
{
	private void OnSelectedLanguagesChanged(object sender, EventArgs e)
	{
		if (BusinessLogic is ParamsEditorBs bs)
		{
			// If the sender is not the language switch, or no entry has that language, Selected
			// becomes null.
			bs.Vm.Languages.Selected = bs.Vm.Languages
			                             .FirstOrDefault(l => l.Language == (sender as Common.LanguagesSwitchUserControl)?.SelectedLanguage);
		}
	}

	private void OnLoaded(object sender, RoutedEventArgs e)
	{
		var overlayStyle = (Style)Resources["ChartOverlay"];

		// Matching an item by its style stops repeated Loaded events from adding duplicate
		// overlays.
		if (!AudioSampleSelector.chart.Items.OfType<BelsaTra.RSControls.Chart.Signal>().Any(item => item.Style == overlayStyle))
			AudioSampleSelector.chart.Items.Add(new BelsaTra.RSControls.Chart.Signal { Style = overlayStyle });

		var vadStyle = (Style)Resources["ChartVAD"];

		if (!AudioSampleSelector.chart.Items.OfType<BelsaTra.RSControls.Chart.GeometryChartItem>().Any(item => item.Style == vadStyle))
			AudioSampleSelector.chart.Items.Add(new BelsaTra.RSControls.Chart.GeometryChartItem { Style = vadStyle });
	}
}
