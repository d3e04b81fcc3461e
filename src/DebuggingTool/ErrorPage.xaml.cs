/*
 * Debug page handlers that deliberately freeze or crash the application, each first setting
 * DebugWindowVm.Instance.SimulatingError so the simulated failure is flagged.
 */
using System;
using System.Threading;
using System.Windows;
using TormeraComponents.DebuggingTool;
using BelsaTra.Utils;

namespace CytaRo.DebuggingTool;
/// <summary>
/// Interaction logic for ErrorPage.xaml
/// </summary>
public partial class ErrorPage
{
	public ErrorPage()
	{
		InitializeComponent();
	}

	#region Page

	#region Hang Tests

	private async void Hang_Click(object sender, RoutedEventArgs e)
	{
		// Empty or unparsable input, or anything under one second, falls back to 45 seconds; for
		// example, "0.5" becomes 45 and "2.5" sleeps 2500 ms.
		if (!double.TryParse( DurationTextBox.Text, out var duration) || duration < 1)
			duration = 45;

		DebugWindowVm.Instance.SimulatingError = true;

		// The sleep is queued through UIDispatcher so that the dispatcher's thread stays blocked
		// for the whole duration. The flag is reset only after this await completes.
		await UIDispatcher.BeginInvoke( () => Thread.Sleep((int) (duration * 1000)));
		DebugWindowVm.Instance.SimulatingError = false;
	}

	#endregion

	#region Crash Tests

	private void Managed_Crash_Click(object sender, RoutedEventArgs e)
	{
		//Managed crash means a crash with exception
		DebugWindowVm.Instance.SimulatingError = true;
		throw new Exception("Crashed by user");
	}

	private void Unmanaged_Crash_Click(object sender, RoutedEventArgs e)
	{
		//Unmanaged crash means a crash without an exception

		DebugWindowVm.Instance.SimulatingError = true;
		Features.crashTormera_CPP();
	}

	#endregion

	#endregion
}
