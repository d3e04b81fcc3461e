/*
 * Context menu for queued recordings whose Remove action drops the selected queued items from the
 * video data model's queued mode.
 */
namespace CytaRo
{
    using System.Linq;
    using System.Windows;
    using Capture;

    /// <summary>
    /// Управляет очередными записями.
    /// </summary>
    public partial class CommandMenuCaptureVideoQueue
    {
        public CommandMenuCaptureVideoQueue()
        {
            this.InitializeComponent();
        }

        public ICaptureDataModel CaptureDataModel { get; set; }

        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            // ToList copies the matching items before the loop, and related items that are not
            // QueuedItem are skipped; if CaptureDataModel or VideoDataModel is null, nothing is
            // removed.
            foreach (var videoItem in this.RelatedItems.OfType<CaptureVideoQueuedRecording.QueuedItem>().ToList())
                this.CaptureDataModel?.VideoDataModel?.QueuedMode.RemovedQueuedItem(videoItem);
        }
    }
}
