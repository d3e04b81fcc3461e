using System.ComponentModel;
using System.Windows;

namespace CytaRo
{
	/// <summary>
	/// Sizes of the left pane's tab buttons, computed by the main window from the pane's height and
	/// bound by the tab button templates.
	/// </summary>
	public class LeftPaneCalculatedValues : INotifyPropertyChanged
	{
		public static LeftPaneCalculatedValues Instance { get; } = new LeftPaneCalculatedValues();

		public event PropertyChangedEventHandler PropertyChanged;

		double leftPaneItemHeight = double.NaN;
		public double LeftPaneItemHeight
		{
			get { return leftPaneItemHeight; }
			set { leftPaneItemHeight = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LeftPaneItemHeight))); }
		}

		Thickness groupMargin_USE;
		public Thickness GroupMargin_USE
		{
			get { return groupMargin_USE; }
			set { groupMargin_USE = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(GroupMargin_USE))); }
		}
	}
}
