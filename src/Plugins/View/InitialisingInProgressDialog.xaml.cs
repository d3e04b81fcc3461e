/*
 * Code-behind for a dialog body shown while a plugin is still initialising. setDataModel fills the
 * message from the plugin's dialog text in the current language. On load, the enclosing
 * PluginDialogsContainer has its buttons reset and its OK content cleared to null.
 */
using CytaRo.PluginDialogs.ViewModel;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for InitialisingInProgressDialog.xaml
    /// </summary>
    public partial class InitialisingInProgressDialog : UserControl
    {
        public InitialisingInProgressDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(EnumPluginTextKey.IDC_TXT_InitialisingInProgress_Question, LanguageSupport.CurrentLanguage);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement senderFrameworkElement)
            {
                PluginDialogsContainer senderDialogContainer = senderFrameworkElement.FindVisualAncestorByType<PluginDialogsContainer>();
                if (senderDialogContainer != null)
                {
                    senderDialogContainer.ResetButtons();

                    // Unlike the other dialogs, no OkAction is assigned here.
                    senderDialogContainer.OkContent = null;
                }
            }
        }
    }
}
