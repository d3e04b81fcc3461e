using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// The converter tab's view: the current status of the converter (a TabConverterStatusViewModel
	/// as DataContext).
	/// </summary>
	public partial class TabConverterNormalView : UserControl
	{
		public TabConverterNormalView()
		{
			InitializeComponent();
		}
	}
}
