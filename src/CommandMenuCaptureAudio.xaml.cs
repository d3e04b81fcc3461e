using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Capture;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Menu of the recorded-audio items (list, table and item display). Each entry shows only for
    /// the items its filter (TormeraTabs.cs, FilterCommandMenuCapture.cs) passes.
    /// </summary>
    public partial class CommandMenuCaptureAudio : CommandMenu
    {
        /// <summary>
        /// Must be set before any entry is clicked.
        /// </summary>
        public ICaptureDataModel CaptureDataModel { get; set; }

        public CommonPlayListImpl PlayList { get; set; }

        public CommandMenuCaptureAudio()
        {
            InitializeComponent();
            playStopItem.ItemFilter = new CommandMenuCapture_CanPlayStopFilter();
            // The move-to-top filter asks this menu's queue for the item's place.
            MoveToTopOfQueueItem.ItemFilter = new CommandMenuCaptureAudio_CanMoveToTopOfQueueFilter { Parent = this };
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            CaptureDataModel.SaveItems(GetItems(sender).ToList());
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            CaptureDataModel.StopItems(GetItems(sender).ToList());
        }

        private void MoveToTopOfQueue_Click(object sender, RoutedEventArgs e)
        {
            // The last item moved ends up first, so the items are moved in reverse to keep their order.
            foreach (var item in GetItems(sender).Reverse().ToList())
                CaptureDataModel.AudioDataModel.DownloadingQueue.MoveToTopOfQueue(item);
        }

        private void RemoveFromList_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in GetItems(sender).ToList())
                CaptureDataModel.AudioDataModel.DownloadingQueue.RemoveFromQueue(item);
        }

        /// <summary>
        /// Hide keeps the files: the items leave the list only.
        /// </summary>
        private void Hide_Click(object sender, RoutedEventArgs e)
        {
            CaptureDataModel.DeleteItems(true, GetItems(sender).ToList(), false);
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            AskDeleteSelectedItems(GetItems(sender).ToList(), true);
        }

        /// <summary>
        /// Queued items have no file yet, so they are removed without asking.
        /// </summary>
        private void DeleteQueued_Click(object sender, RoutedEventArgs e)
        {
            CaptureDataModel.ForceDeleteItems(true, GetItems(sender).ToList(), false);
        }

        /// <summary>
        /// Returns false only when the user agreed and the files could not all be deleted.
        /// </summary>
        public bool AskDeleteSelectedItems(List<CapturedItem> items, bool deleteFromMop)
        {
            if (!CaptureDataModel.AskDeleteFilesDlg(items.Count))
                return true;
            if (CaptureDataModel.DeleteItems(true, items, deleteFromMop))
                return true;
            string message = GUIUtils.GetStringResource("CaptureAudio_SomeItemsCouldNotBeRemoved");
            MessageBox.Show(Application.Current.MainWindow, message, Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            return false;
        }

        private static IEnumerable<CapturedItem> GetItems(object sender)
        {
            return (sender as CommandMenuItem).RelatedItems.OfType<CapturedItem>();
        }
    }
}
