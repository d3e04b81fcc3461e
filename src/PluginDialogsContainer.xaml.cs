using CytaRo.PluginDialogs.ViewModel;
using BelsaTra.RSControls;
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

        /// <summary>
        /// The dialog scenario is loaded before DataContext is assigned, so bindings first see the
        /// state after loading.
        /// </summary>
        public void SetDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            this.pluginDialogsViewModel = pluginDialogsViewModel;
            pluginDialogsViewModel.LoadDialogScenarioDueToThePluginState();
            DataContext = pluginDialogsViewModel;
        }

        /// <summary>
        /// The container holds at most one dialog control, and any previous control is removed
        /// before the new one is added.
        /// </summary>
        public void AddDialogControlIntoContainer(UserControl userControl)
        {
            RemoveDialogControlFromContainer();
            containerGrid.Children.Add(userControl);
        }

        private void RemoveDialogControlFromContainer()
        {
            if (containerGrid.Children.Count != 0)
            {
                containerGrid.Children.Clear();
            }
        }
    }
}
