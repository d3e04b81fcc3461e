/*
 * Keeps the play control clear of the scroll viewer's vertical scroll bar. When the viewer loads,
 * the control's margin is bound to the bar's width.
 */
using System.Windows;
using System.Windows.Data;
using CytaRo.Converters;
using ImproveFiles.Preview;

namespace CytaRo.ParamsEditors.StemSplitter;

public partial class StemSplitterEditor : ParamsEditorBase
{
	private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
	{
		if (sender is not System.Windows.Controls.ScrollViewer scrollViewer) return;

		// Without that template part, the margin is left as it is.
		if (scrollViewer.Template?.FindName("PART_VerticalScrollBar", scrollViewer) is not System.Windows.Controls.Primitives.ScrollBar verticalScrollBar) return;

		// The margin is recomputed whenever the bar's ActualWidth changes, so it follows the bar
		// as it appears or hides.
		playControl.SetBinding(
			MarginProperty,
			new Binding("ActualWidth")
			{
				Source = verticalScrollBar,
				Converter = new ScaleThicknessConverter(),
				ConverterParameter = new Thickness(0, 0, 1, 0)
			});
	}
}
