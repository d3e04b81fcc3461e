/*
 * Command menu whose delete entry removes the clicked menu item's related download from the audio
 * download queue in the capture data model.
 */
using System.Windows;
using System.Windows.Controls;
using Capture;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo {
	/// <summary>
	/// CommandMenuCaptureAudioQueue.xaml の相互作用ロジック
	/// </summary>
	public partial class CommandMenuCaptureAudioQueue : CommandMenu {

		/// <summary>
		/// Must be set before Delete_Click fires, because that handler dereferences it without a
		/// null check.
		/// </summary>
		public ICaptureDataModel CaptureDataModel {
			get;
			set;
		}

		public CommandMenuCaptureAudioQueue() {
			InitializeComponent();
		}

		private void Delete_Click(object sender, RoutedEventArgs e) {
			CaptureDataModel.AudioDataModel.DownloadingQueue.RemoveFromQueue((sender as CommandMenuItem).FirstRelatedItem as QueueDownloadItem);
		}
	}
}
