using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for PerformanceMonitorControl.xaml
	/// </summary>
	public partial class PerformanceMonitorControl : UserControl
	{
		
		/// <summary>
		/// Only loads the XAML, which holds an empty named canvas.
		/// </summary>
		public PerformanceMonitorControl()
		{
			this.InitializeComponent();
		}

	}
}
