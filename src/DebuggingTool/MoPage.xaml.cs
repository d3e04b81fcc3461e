/*
 * Debug page over MoManager: it loads its view model on load, clears or uploads search results,
 * runs a timed fake scan in the main progress view and lists the messenger's recipients.
 */
using System.Threading.Tasks;
using System.Windows;
using TormeraBase.Progress;
using GalaSoft.MvvmLight.Messaging;
using MediaManager;

namespace CytaRo.DebuggingTool;
/// <summary>
/// Interaction logic for MoPage.xaml
/// </summary>
public partial class MoPage
{
	public MoPage()
	{
		InitializeComponent();
	}

	#region Properties

	/// <summary>
	/// Static, so it is shared by every MoPage; a new scan finishes the previous one through it.
	/// </summary>
	static ProgressItem currentProgressItem;

	public MoPageVm Vm => DataContext as MoPageVm;

	#endregion

	#region Page

	private void UserControl_Loaded(object sender, RoutedEventArgs e)
	{
		Vm?.LoadDataAsync();
	}

	private void ClearSearchLinks_Click(object sender, RoutedEventArgs e)
	{
		MoManager.Instance.ClearSearchResults();
	}

	private void UploadSearchLinks_Click(object sender, RoutedEventArgs e)
	{
		MoManager.Instance.UploadSearchResults();
	}

	private async void StartScanProgress_Click(object sender, RoutedEventArgs e)
	{
		// Unparsable text means 60 seconds; for example, "1.5" gives 1500 ms for both the progress
		// item and the delay.
		if (!double.TryParse(ScanProgressTotalTime.NormalText, out var totalTimeSeconds))
			totalTimeSeconds = 60;

		var totalTimeMs = (int) (totalTimeSeconds * 1000);

		currentProgressItem?.Finish(false); //To be safe

		var progress = new AutoIncrementProgressItem(totalTimeMs)
					   {
						   MainText = ScanProgressMainText.NormalText ?? "Debug Scanning",
						   StateSource = new()
					   };

		currentProgressItem = progress;
		MoManager.Instance.MainVm.ProgressVm.CurrentProgress = progress;

		progress.Start();
		// Waiting the same duration lets the progress run its course before it is finished and
		// cleared.
		await Task.Delay(totalTimeMs);

		progress.Finish(false);
		MoManager.Instance.MainVm.ProgressVm.CurrentProgress = null;
	}

	private void PrintRecipients_Click(object sender, RoutedEventArgs e)
	{
		MessengerRecipientsText.NormalText = (Messenger.Default as CustomMessenger)?.PrintRecipients();
	}

	#endregion
}
