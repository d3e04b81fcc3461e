using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace CytaRo.TabCapture.Shared.View
{
	/// <summary>
	/// Draws ticks as small 3x3 rounded squares along the top edge in place of the default tick
	/// lines.
	/// </summary>
	public class TickBarWithRoundTicks : TickBar
	{
		protected override void OnRender(DrawingContext dc)
		{
			// Figure out how many ticks we need to draw
			int ticksCount = (int)((this.Maximum - this.Minimum) / this.TickFrequency) + 1;
			// When the range divides evenly by the frequency, the +1 is removed, so the loop below
			// draws ticksCount + 1 marks including both ends.
			if (((this.Maximum - this.Minimum) % this.TickFrequency) == 0)
			{
				ticksCount--;
			}

			if (ticksCount < 1)
			{
				return;
			}

			// Figure out how much visual space we have to draw them in
			double tickStep = (this.ActualWidth - 3.0) / ticksCount;

			// Draw the ticks
			Brush border = (Brush)GUIUtils.GetResource("RSTB_BRUSH_TickBrush", null);
			Pen borderLine = new Pen(border, 0.0);
			double startX = 0.0;

			for (int i = 0; i <= ticksCount; ++i)
			{
				startX = tickStep * i;
				Rect r = new Rect(new Point(startX, 0.0), new Size(3.0, 3.0));

				dc.DrawRoundedRectangle(border, borderLine, r, 1.0, 1.0);
			}
		}
	}
}
