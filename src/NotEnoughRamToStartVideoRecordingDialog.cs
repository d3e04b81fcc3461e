using System.Windows.Controls;
using System.Windows;

using BelsaTra.Utils;

namespace CytaRo
{
	/// <summary>
	///  Die Klasse NotEnoughRamToStartVideoRecordingDialog wird verwendet, um einen Dialog anzuzeigen, der dem User sagt, dass
	///  er nicht genügend Ram zum Aufnehmen von Videos hat. Die Klasse bietet darüber hinaus auch noch eine einfache
	///  Möglichkeit im Zusammenhang mit dem Anzeigen des Dialogs Ereignisse in das Logging-System zu übernehmen.
	/// </summary>
	public class NotEnoughRamToStartVideoRecordingDialog {
		public NotEnoughRamToStartVideoRecordingDialog() { }


		/// <summary>
		///  Die Methode Show() wird verwendet, um den Dialog anzuzeigen.
		/// </summary>
		public void Show() {
			TaskDialogInterop.TaskDialogOptions tdo = TaskDialogInterop.TaskDialogOptions.Default;
			// Owner and title come from the main window, so this must run on the UI thread with a
			// main window already set.
			tdo.Owner = System.Windows.Application.Current.MainWindow;
			tdo.Title = System.Windows.Application.Current.MainWindow.Title;
			tdo.MainIcon = TaskDialogInterop.VistaTaskDialogIcon.Error;
			tdo.MainInstruction = GUIUtils.GetStringResource("NotEnoughRamToStartVideoRecordingDialog_MainInstruction");
			tdo.Content = GUIUtils.GetStringResource("NotEnoughRamToStartVideoRecordingDialog_Content");
			// Close is the only button, so the dialog result carries no choice and is ignored.
			tdo.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.Close;

			TaskDialogInterop.TaskDialog.Show(tdo);
		}


		/// <summary>
		///  Die Methode ShowNotEnoughRamToStartVideoRecordingDialog() wird ver­wendet, um den Dialog anzuzeigen, der darauf hinweist, dass er nicht genügend Speicher für die Aufnahme zur Verfügung hat.
		///  Vor dem Anzeigen wird das Ereignis in das Logging-System übernommen.
		/// </summary>
		public static bool ShowNotEnoughRamToStartVideoRecordingDialog() {
			// The incident is logged before the dialog opens, so it is recorded even if showing
			// the dialog fails.
			TormeraComponents.UserDataEvents.SaveVideo_Incident(TormeraComponents.UserDataEvents.SaveVideoIncidentType.NotEnoughRamToStartVideoRecordingDialog_StartRecording);

			NotEnoughRamToStartVideoRecordingDialog dialog = new NotEnoughRamToStartVideoRecordingDialog();
			dialog.Show();

			// Always returns false; callers can use the result directly as "recording may not
			// start".
			return false;
		}
	}
}
