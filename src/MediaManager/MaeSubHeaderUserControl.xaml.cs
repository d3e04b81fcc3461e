using BelsaTra.Utils;

using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager;

/// <summary>
/// Interaction logic for MaeSubHeaderUserControl.xaml
/// </summary>
public partial class MaeSubHeaderUserControl : UserControl
{
	/// <summary>
	/// No logic beyond loading the XAML.
	/// </summary>
	public MaeSubHeaderUserControl()
	{
		InitializeComponent();
	}
}
