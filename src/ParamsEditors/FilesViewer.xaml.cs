/*
 * Code-behind for a user control whose content is defined entirely in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors
{
	public partial class FilesViewer : UserControl
	{
		public FilesViewer()
		{
			InitializeComponent();
		}
	}
}
