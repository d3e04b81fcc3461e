using TormeraComponents.FileEditor;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles;
using MediaManager.Model;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common
{
    /// <summary>
    /// Shows Information that Improvement(s) for Files of the Selected Media are queued or processing or not
    /// </summary>
    public partial class FileQueuedStatusButtonUserControl : UserControl
    {
        /// <summary>
        /// Null when the DataContext is not an ImprovementJobButtonVm; every handler below
        /// dereferences it without a check.
        /// </summary>
        public ImprovementJobButtonVm Vm => DataContext as ImprovementJobButtonVm;

        public FileQueuedStatusButtonUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Add SelectedMedia to be Improved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImproveButton_Click(object sender, RoutedEventArgs e)
        {
            // Sends nothing for an empty selection, so no empty improve request is queued.
            if (Vm.MediaFiles.Count > 0)
                Messenger.Default.Send(new AddFilesToImproveMessage(true, false, Vm.MediaFiles.ToArray()));
        }


        /// <summary>
        /// Change Parameters of the Job(s)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeParameters_Click(object sender, RoutedEventArgs e)
        {
            // ToList copies the parents at click time so the message does not follow later changes
            // to the view model's collection.
            Messenger.Default.Send(new ChangeJobMessage(true) { JobParents = Vm.JobParents.ToList() });
        }


        /// <summary>
        /// Change Job-Type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeJobType_Click(object sender, RoutedEventArgs e)
        {
            // Same message type as Change Parameters; the false flag tells the receiver to change
            // the job type instead.
            Messenger.Default.Send(new ChangeJobMessage(false) { JobParents = Vm.JobParents.ToList() });
        }


        /// <summary>
        /// Remove Job(s)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Remove_Click(object sender, RoutedEventArgs e)
        {
            // Several buttons in the markup share this handler, so every remove button sends the
            // same delete request.
            Messenger.Default.Send(new DeleteJobsMessage(true) { JobParents = Vm.JobParents.ToList() });
        }

        /// <summary>
        /// Changes to queue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowInQueue_Click(object sender, RoutedEventArgs e)
        {
            (Application.Current.MainWindow as MainWnd)?.CloseSecondaryFrame();
            // Only the first selected file is located in the queue; entities that are not
            // MediaFile are skipped after the frame has already closed.
            if (Vm.MediaFiles.FirstOrDefault()?.Entity is MediaFile mediaFile)
                ImprovementsHelperGUI.Instance.ShowItemInQueue(mediaFile.Path, mediaFile.IsVideo);
        }
    }
}
