/*
 * Modal window that hosts one plugin dialog control at a time, together with shared OK, Cancel and
 * left buttons. OK and Cancel report to the view model given to SetDataModel; until one is given,
 * they do nothing. Adding a dialog control hides the buttons, so a dialog that uses them calls
 * ResetButtons afterwards and then sets its own labels, OK action and left-button handler.
 */
using CytaRo.PluginDialogs.ViewModel;
using CytaRo.Plugins.Model;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class PluginDialogsContainer : WPFWindow
    {
        private PluginDialogsViewModel pluginDialogsViewModel;

        public PluginDialogsContainer()
        {
            InitializeComponent();
        }

        public void SetDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            this.pluginDialogsViewModel = pluginDialogsViewModel;
            // The view model loads the scenario for the plugin's current state before it becomes
            // the DataContext.
            pluginDialogsViewModel.LoadDialogScenarioDueToThePluginState();
            DataContext = pluginDialogsViewModel;
        }

        public void AddDialogControlIntoContainer(UserControl userControl)
        {
            RemoveDialogControlFromContainer();
            // Buttons are hidden each time a control is added; ResetButtons must come after this
            // call to show them.
            buttonsPanel.Visibility = Visibility.Collapsed;
            containerGrid.Children.Add(userControl);
        }

        private void RemoveDialogControlFromContainer()
        {
            if (containerGrid.Children.Count != 0)
            {
                containerGrid.Children.Clear();
            }
        }

        /// <summary>
        /// Action that the OK button hands to the view model.
        /// </summary>
        public PluginDialogAction OkAction { get; set; } = PluginDialogAction.OK;

        public object OkContent
        {
            get { return okButton.Content; }
            set { okButton.Content = value; }
        }

        /// <summary>
        /// Setting a label also makes the Cancel button visible.
        /// </summary>
        public object CancelContent
        {
            get { return cancelButton.Content; }
            set
            {
                cancelButton.Content = value;
                cancelButton.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Setting a label shows the left button; its click is the dialog's own.
        /// </summary>
        public object LeftButtonContent
        {
            get { return leftButton.Content; }
            set
            {
                leftButton.Content = value;
                leftButton.Visibility = Visibility.Visible;
            }
        }

        public event RoutedEventHandler LeftButtonClick;

        /// <summary>
        /// Dialogs that use the container's buttons call this first: OK and Cancel are shown with
        /// their plain labels, the left button is hidden and its handlers are dropped.
        /// </summary>
        public void ResetButtons()
        {
            buttonsPanel.Visibility = Visibility.Visible;
            OkAction = PluginDialogAction.OK;
            // TryFindResource returns null for a missing key, so the plain English labels are the
            // fallback.
            okButton.Content = TryFindResource("IDS_OK") ?? "OK";
            cancelButton.Content = TryFindResource("IDS_Cancel") ?? "Cancel";
            cancelButton.Visibility = Visibility.Visible;
            leftButton.Content = null;
            leftButton.Visibility = Visibility.Collapsed;
            // Dropping the handlers keeps a previous dialog's left-button action from running in
            // the next dialog.
            LeftButtonClick = null;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Sends OkAction, which a dialog may have changed from the default OK.
            pluginDialogsViewModel?.HandleDialogsButtonClick(OkAction);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            pluginDialogsViewModel?.HandleDialogsButtonClick(PluginDialogAction.CANCEL);
        }

        private void leftButton_Click(object sender, RoutedEventArgs e)
        {
            LeftButtonClick?.Invoke(sender, e);
        }
    }
}
