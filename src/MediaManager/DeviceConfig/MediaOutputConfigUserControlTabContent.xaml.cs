/*
 * Code-behind for an output-rules tab. A button lets the user pick an output folder under the
 * rules' base folder, and validation errors from the path box are passed to
 * BaseFolderEditor.UpdateErrorCount.
 */
using System.Windows;
using System.Windows.Controls;
using MediaManager;
using static MediaManager.DeviceConfig.DeviceEditorVm;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaction logic for MediaOutputConfigUserControlTabContent.xaml
    /// </summary>
    public partial class MediaOutputConfigUserControlTabContent : UserControl
    {
        public MediaOutputConfigUserControlTabContent()
        {
            InitializeComponent();
        }



        private void SeparateRulesButton_Click(object sender, RoutedEventArgs e)
        {
            var ownerVM = DataContext as MediaSaveRulesVM;
            var folderVm = (sender as FrameworkElement).DataContext as OutputFolderVM;
            // Expects the control's DataContext to be a MediaSaveRulesVM and the button's
            // DataContext to be an OutputFolderVM; the returned folder is relative to BaseFolder.
            var folder = FolderBrowserHelper.GetSubFolder(ownerVM.Device, folderVm.Folder.Path, ownerVM.BaseFolder);

            // Null means the user cancelled or an error occurred, so the stored path is left
            // unchanged.
            if (folder != null)
            {
                folderVm.Folder.Path = folder;
                // NotifyAll is called after the write so bindings show the new path.
                folderVm.NotifyAll();
            }
        }

        private void pathBox_Error(object sender, ValidationErrorEventArgs e)
        {
            BaseFolderEditor.UpdateErrorCount(DataContext as MediaSaveRulesVM, e);
        }
    }
}
