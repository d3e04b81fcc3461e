/*
 * Builds the lyrics sync editor. After the XAML loads, it limits the audio sample selector to
 * lengths of 10, 15 or 20, starting at 15. It then colours the first signal and the first geometry
 * item on the selector's chart with brushes from resources.
 */
using ImproveFiles;
using ImproveFiles.LyricsSync;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.LyricsSync;

public partial class LyricsSyncParamsEditor
{
	public LyricsSyncParamsEditor(ImprovementJob job) : base(job)
	{
		InitializeComponent();

		// These settings must follow InitializeComponent, because the selector exists only after
		// the XAML has loaded.
		AudioSampleSelector.AllowedSampleLengths = [10, 15, 20];
		// The stroke assignments below use FirstOrDefault directly. The chart must already hold a
		// Signal and a GeometryChartItem, or the assignment throws a NullReferenceException.
		AudioSampleSelector.CurrentSampleLength = 15;

		((BelsaTra.RSControls.Chart.GeometryChartItemBase)AudioSampleSelector.chart.Items
		                                                                         .OfType<BelsaTra.RSControls.Chart.Signal>()
		                                                                         .FirstOrDefault()).Stroke = (System.Windows.Media.Brush)FindResource("Brush_ListItem_InfoLabel_Foreground");
		((BelsaTra.RSControls.Chart.GeometryChartItemBase)AudioSampleSelector.chart.Items
		                                                                         .OfType<BelsaTra.RSControls.Chart.GeometryChartItem>()
		                                                                         .FirstOrDefault()).Stroke = (System.Windows.Media.Brush)FindResource("ColorTextPrimaryActive");
	}
}
