using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for CaptureVideoTabStatusControl.xaml
	/// </summary>
	public partial class CaptureVideoTabStatusControl : UserControl
	{
		/// <summary>
		/// This control has no logic of its own. All of it is in the XAML.
		/// </summary>
		public CaptureVideoTabStatusControl()
		{
			InitializeComponent();
		}
	}
}
