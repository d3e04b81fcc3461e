/*
 * A Button subclass adding two dependency properties, IsMirrored and CornerRadius, that styles and
 * templates can bind to; both are registered without metadata, so they carry their types' default
 * values and no change callbacks.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.AudioCutter {
	public class ChartButton : Button {
		public static readonly DependencyProperty IsMirroredProperty = DependencyProperty.Register(
			nameof(IsMirrored),
			typeof(bool),
			typeof(ChartButton));

		public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
			nameof(CornerRadius),
			typeof(CornerRadius),
			typeof(ChartButton));

		/// <summary>
		/// These wrappers only forward to GetValue and SetValue; bindings and styles set the
		/// dependency property directly, so logic placed here would not run for them.
		/// </summary>
		public bool IsMirrored {
			get => (bool)GetValue(IsMirroredProperty);
			set => SetValue(IsMirroredProperty, value);
		}

		public CornerRadius CornerRadius {
			get => (CornerRadius)GetValue(CornerRadiusProperty);
			set => SetValue(CornerRadiusProperty, value);
		}
	}
}
