/*
 * A modal dialog that offers the three root-directory types in a list. Picking an item immediately
 * records it and closes the dialog with DialogResult true. The constructor is private, so the
 * dialog is only reached through GetRootDirectoryType, which returns the picked type, or None when
 * the dialog is closed without a pick.
 */
using TormeraComponents;
using MediaManager;
using MediaManager.Model;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using Directory = MediaManager.Model.RootDirectory;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaction logic for SelectMediaFolderTypeWindow.xaml
    /// </summary>
    public partial class SelectMediaFolderTypeWindow : WPFDialog
    {
        private SelectMediaFolderTypeWindow()
        {
            InitializeComponent();
            Title = MainWndStatus.Instance.AppNameForGui;
            this.SetWindowOwner_MainWnd();
            // Fills the list in this order: Music, Mae, Auto.
            ListBox.Items.Add(Directory.Types.Music);
            ListBox.Items.Add(Directory.Types.Mae);
            ListBox.Items.Add(Directory.Types.Auto);
        }

        public Directory.Types SelectedType { get; private set; }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selecting an item acts as confirmation, so no OK step is needed; setting
            // DialogResult is what makes ShowDialog return true.
            SelectedType = (Directory.Types)(sender as System.Windows.Controls.ListBox).SelectedItem;
            DialogResult = true;
            Close();
        }

        public static RootDirectory.Types GetRootDirectoryType()
        {
            var dlg = new SelectMediaFolderTypeWindow();

            if (dlg.ShowDialog().GetValueOrDefault())
            {
                return dlg.SelectedType;
            }

            // None is returned whenever ShowDialog does not return true, such as when the window
            // is closed without a pick.
            return Directory.Types.None;
        }
    }
}
