using System;
using System.Windows.Controls;
using System.Windows;

using BelsaTra.Utils;

namespace CytaRo
{
	/// <summary>
	///  Die Klasse QueuedRecordingResultsDialog wird verwendet, um einen Dialog anzuzeigen, der dem User sagt, wie viele Aufnahmen er in der
	///  Warteschlange hat und zu wie vielen er Testaufnahmen gemacht hat.
	/// </summary>
	public class QueuedRecordingResultsDialog
	{
		private int _recordedMovies = 0;
		private int _failedMovies = 0;



		public QueuedRecordingResultsDialog(int recordedMovies, int failedMovies)
		{
			_recordedMovies = recordedMovies;
			_failedMovies = failedMovies;
		}


		/// <summary>
		///  Die Methode Show() wird verwendet, um den Dialog anzuzeigen.
		/// </summary>
		public void Show()
		{
			string messageText = GetMessageText();
			MessageBoxImage messageImage = GetImage();

			MessageBox.Show(Application.Current.MainWindow, messageText, Application.Current.MainWindow.Title, MessageBoxButton.OK, messageImage);
		}


		/// <summary>
		///  Die Methode GetMessageText() wird verwendet, um den Text für den Dialog mit
		///  dem Hinweis, wie viele Testaufnahmen schon durchgeführt wurden, zurückzugeben.
		/// </summary>
		string GetMessageText()
		{
			// Success count is always shown, even when zero; the failure line is added only when
			// at least one item failed.
			string messageText = string.Format(GUIUtils.GetStringResource("QueuedRecordingResultsDialog_SuccessfullyRecordedItems"), _recordedMovies);
			if (_failedMovies > 0)
			{
				// A line break separates the two counts, e.g. 3 recorded and 1 failed gives two
				// lines.
				messageText += "\n" + string.Format(GUIUtils.GetStringResource("QueuedRecordingResultsDialog_FailedItems"), _failedMovies);
			}


			return messageText;
		}


		/// <summary>
		///  Die Methode GetImage() wird verwendet, um anhand der Anzahl der Aufnahmen das anzuzeigende Bild für die MessageBox zurückzugeben.
		/// </summary>
		MessageBoxImage GetImage()
		{
			// Icon rule: no failures gives Asterisk, some of both gives Exclamation, failures with
			// none recorded gives Hand.
			MessageBoxImage imgName = MessageBoxImage.Asterisk;

			if (_failedMovies > 0)
			{
				// es wird ein Dialog mit der Hinweismarkierung angezeigt.
				if (_recordedMovies > 0)
					imgName = MessageBoxImage.Exclamation;
				else
					imgName = MessageBoxImage.Hand;
			}
			else
			{
				// es wird ein Dialog mit der normalen Info-Markierung angezeigt.
				imgName = MessageBoxImage.Asterisk;
			}


			return imgName;
		}


		/// <summary>
		///  Die Methode ShowQueuedRecordingResultsDialog() wird verwendet, um den Dialog anzuzeigen, der anzeigt,
		///  wie viele Aufnahmenvon wie vielen geprüft wurden.
		/// </summary>
		public static bool ShowQueuedRecordingResultsDialog(int recordedMovies, int failedMovies)
		{
			// The dialog is queued to the UI dispatcher, so this can be called from any thread and
			// returns before the user sees it.
			UIDispatcher.Dispatcher.BeginInvoke(new Action(() =>
			{
				QueuedRecordingResultsDialog dialog = new QueuedRecordingResultsDialog(recordedMovies, failedMovies);
				dialog.Show();
			}));

			// Always returns true, independent of the counts or whether the dialog has shown yet.
			return true;
		}
	}
}
