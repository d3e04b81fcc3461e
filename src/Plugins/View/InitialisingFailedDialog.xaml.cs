/*
 * Code-behind for a dialog body shown when a plugin failed to initialise, offering to try again or
 * to disable the plugin. setDataModel stores the view model and sets the question text. On load,
 * the enclosing container's OK button becomes Try Again with the TRY_AGAIN action. Its left button
 * becomes Disable, which turns off autoload, informs the user, then passes DISABLE to the view
 * model.
 */
using CytaRo.PluginDialogs.ViewModel;
using TormeraComponents.TaskDialogs;
using CytaRo.Plugins.Model;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for InitialisingFailedDialog.xaml
    /// </summary>
    public partial class InitialisingFailedDialog : UserControl
    {
        private PluginDialogsViewModel pluginDialogsViewModel;

        public InitialisingFailedDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            this.pluginDialogsViewModel = pluginDialogsViewModel;
            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(EnumPluginTextKey.IDC_TXT_InitialisingFailed_Question, LanguageSupport.CurrentLanguage);
        }

        /// <summary>
        /// Runs from the container's left button and relies on setDataModel having stored the view
        /// model, since pluginDialogsViewModel is not checked for null. Autoload is cleared and the
        /// message box is shown before DISABLE reaches the view model.
        /// </summary>
        private void disableButton_Click()
        {
            pluginDialogsViewModel.Plugin.IsAutoload = false;
            // The formatted message puts the plugin name from the view model into the {0}
            // placeholder.
            TaskDialog.ShowMessage(string.Format(GUIUtils.GetStringResource("PluginDialogs_InitialisingFailedDialog_Disable_MessageBox_Dialog", "{0} was disabled. You can re-enable it later in options in \"search plugins\""), pluginDialogsViewModel.PluginName));
            pluginDialogsViewModel.HandleDialogsButtonClick(PluginDialogAction.DISABLE);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement senderFrameworkElement)
            {
                PluginDialogsContainer senderDialogContainer = senderFrameworkElement.FindVisualAncestorByType<PluginDialogsContainer>();
                if (senderDialogContainer != null)
                {
                    senderDialogContainer.ResetButtons();

                    senderDialogContainer.OkContent = senderDialogContainer.FindResource("PluginDialogs_Button_TryAgain");
                    senderDialogContainer.OkAction = PluginDialogAction.TRY_AGAIN;

                    senderDialogContainer.LeftButtonContent = senderDialogContainer.FindResource("PluginDialogs_Button_Disable");
                    // A new handler is added on each Loaded event, after ResetButtons has run on
                    // the container.
                    senderDialogContainer.LeftButtonClick += (s, e2) => { disableButton_Click(); };
                }
            }
        }
    }
}
