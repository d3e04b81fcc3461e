using System.Windows.Controls;

namespace CytaRo
{
	/// <summary>
	/// The post-processing queue pane of the main window: the queue and the button that hides the
	/// pane (the main window wires it).
	/// </summary>
	public partial class PostProcessingDialog : UserControl
	{
		public PostProcessingDialog()
		{
			InitializeComponent();
		}
	}
}
