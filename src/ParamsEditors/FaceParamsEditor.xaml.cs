/*
 * User control for face restoration parameters; its code-behind only fills path text boxes from a
 * folder picker.
 */
using CytaRo.MediaManager.DeviceConfig;
using ImproveFiles.AI;
using ImproveFiles.FaceRestoration;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for FaceParamsEditor.xaml
    /// </summary>
    public partial class FaceParamsEditor : UserControl
    {
        public FaceParamsEditor()
        {
            InitializeComponent();
        }

        private void BrowseButtonClick(object sender, RoutedEventArgs e)
        {
            // The button's CommandTarget must be the TextBox to fill, or the cast throws. When the
            // folder helper returns null, the old text is written back, so the value stays as it
            // was.
            TextBox tb = (TextBox)((Button)sender).CommandTarget!;
            tb.SetCurrentValue(TextBox.TextProperty, FolderBrowserHelper.GetFolderPC(tb.Text) ?? tb.Text);
        }
    }
}
