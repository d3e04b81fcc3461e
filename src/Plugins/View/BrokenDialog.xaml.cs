/*
 * Shows the plugin's daemon error text and, once loaded, reconfigures the surrounding dialog
 * container so its OK button offers a reconnect attempt.
 */
using System.Windows;
using System.Windows.Controls;
using CytaRo.Plugins.Model;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo.Plugins.View {
    /// <summary>
    /// Interaction logic for BrokenDialog.xaml
    /// </summary>
    public partial class BrokenDialog : UserControl {
        public BrokenDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// Needs a view model whose Plugin is set; the text is taken in the language current at
        /// call time.
        /// </summary>
        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel) {
            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(EnumPluginTextKey.DAEMON_ERROR_MESSAGE, BelsaTra.Utils.LanguageSupport.CurrentLanguage);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            if (sender is FrameworkElement) {
                PluginDialogsContainer outerControl = GUIUtils.FindVisualAncestorByType<PluginDialogsContainer>(sender as DependencyObject);

                // Without an enclosing PluginDialogsContainer in the visual tree, the buttons are
                // left as they are.
                if (outerControl != null) {
                    // ResetButtons runs before the OK content, OK action and left button are
                    // assigned, so those assignments are what remain after the reset.
                    outerControl.ResetButtons();
                    outerControl.OkContent = outerControl.FindResource("PluginDialogs_Button_TryConnectAgain");
                    outerControl.OkAction = PluginDialogAction.TRY_AGAIN;

                    outerControl.LeftButtonContent = null;
                }
            }
        }
    }
}
