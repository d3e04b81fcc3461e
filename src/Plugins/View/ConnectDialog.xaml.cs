/*
 * Code-behind for a dialog body that asks whether to connect a plugin. setDataModel fills the
 * question text from the plugin's dialog text in the current language. When the control loads, it
 * finds the enclosing PluginDialogsContainer, resets its buttons and turns the OK button into a
 * Connect button that reports the CONNECT action.
 */
using CytaRo.Plugins.Model;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for ConnectDialog.xaml
    /// </summary>
    public partial class ConnectDialog : UserControl
    {
        public ConnectDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(EnumPluginTextKey.IDC_TXT_Connect_Dialog_Question, LanguageSupport.CurrentLanguage);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement senderFrameworkElement)
            {
                PluginDialogsContainer senderDialogContainer = senderFrameworkElement.FindVisualAncestorByType<PluginDialogsContainer>();
                if (senderDialogContainer != null)
                {
                    senderDialogContainer.ResetButtons();

                    // FindResource searches the container and its ancestors' resources, and throws
                    // if the key is not found.
                    senderDialogContainer.OkContent = senderDialogContainer.FindResource("PluginDialogs_Button_Connect");
                    senderDialogContainer.OkAction = PluginDialogAction.CONNECT;
                }
            }
        }
    }
}
