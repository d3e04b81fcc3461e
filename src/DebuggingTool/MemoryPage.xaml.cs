/*
 * Debug page that lets the user force a garbage collection, and starts its MemoryPageVm while the
 * page is visible and stops it when hidden.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.DebuggingTool;

namespace CytaRo.DebuggingTool;
/// <summary>
/// Interaction logic for MemoryPage.xaml
/// </summary>
public partial class MemoryPage : UserControl
{
	public MemoryPage()
	{
		InitializeComponent();
	}

	#region Page

	private void GCButton_Click(object sender, RoutedEventArgs e)
	{
		// Forces an immediate collection of all generations.
		GC.Collect();
	}

	private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		var vm = DataContext as MemoryPageVm;

		if ((bool) e.NewValue)
			vm.Start();
		else
			vm.Stop();
	}

	#endregion
}
