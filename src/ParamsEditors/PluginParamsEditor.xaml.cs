/*
 * User control for plugin parameters; its code-behind only fills path text boxes from a folder
 * picker.
 */
using CytaRo.MediaManager.DeviceConfig;
using ImproveFiles.AI;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using TextBox = System.Windows.Controls.TextBox;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for PluginParamsEditor.xaml
    /// </summary>
    public partial class PluginParamsEditor : UserControl
    {
        public PluginParamsEditor()
        {
            InitializeComponent();
        }

        private void BrowseButtonClick(object sender, RoutedEventArgs e)
        {
            // The button's CommandTarget must be the target TextBox. A null result from the folder
            // helper writes the old text back unchanged.
            TextBox tb = (TextBox)((Button)sender).CommandTarget!;
            tb.SetCurrentValue(TextBox.TextProperty, FolderBrowserHelper.GetFolderPC(tb.Text) ?? tb.Text);
        }
    }
}
