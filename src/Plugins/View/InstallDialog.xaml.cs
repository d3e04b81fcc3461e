/*
 * Code-behind for a dialog body that asks whether to install a plugin. setDataModel sets the
 * question from the plugin's dialog text in the current language. On load, the control finds its
 * enclosing PluginDialogsContainer, resets its buttons and makes the OK button a next-step button
 * carrying the NEXT action.
 */
using CytaRo.PluginDialogs.ViewModel;
using CytaRo.Plugins.Model;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for InstallDialog.xaml
    /// </summary>
    public partial class InstallDialog : UserControl
    {
        public InstallDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(EnumPluginTextKey.IDC_TXT_Install_Dialog_Question, LanguageSupport.CurrentLanguage);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement senderFrameworkElement)
            {
                PluginDialogsContainer senderDialogContainer = senderFrameworkElement.FindVisualAncestorByType<PluginDialogsContainer>();
                if (senderDialogContainer != null)
                {
                    senderDialogContainer.ResetButtons();

                    // The label comes from the container's resources via FindResource, which
                    // throws if the key is missing.
                    senderDialogContainer.OkContent = senderDialogContainer.FindResource("IDS_NextStep");
                    senderDialogContainer.OkAction = PluginDialogAction.NEXT;
                }
            }
        }
    }
}
