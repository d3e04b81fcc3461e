/*
 * Lists the containers of one EncodingContainerManager and passes a click on to it. On each real
 * selection it first runs the close callback, then hands the chosen container to the manager, then
 * clears the list's selection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingContainersListControl.xaml
    /// </summary>
    public partial class EncodingContainersListControl : UserControl
    {
        public static readonly DependencyProperty ContainerManagerProperty =
            DependencyProperty.Register(nameof(ContainerManager), typeof(EncodingContainerManager), typeof(EncodingContainersListControl));

        public EncodingContainerManager ContainerManager
        {
            get => (EncodingContainerManager)GetValue(ContainerManagerProperty);
            set => SetValue(ContainerManagerProperty, value);
        }

        /// <summary>
        /// Set through SetClosePopupCallback. If it is never set it stays null, and the
        /// null-conditional call below then does nothing.
        /// </summary>
        private Action onClose;

        public EncodingContainersListControl()
        {
            InitializeComponent();
        }

        public void SetClosePopupCallback(Action onClose)
        {
            this.onClose = onClose;
        }

        private void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index check ignores the SelectionChanged that the reset to -1 below raises, so
            // each click is handled once.
            if (sender is ListBox lb && lb.SelectedIndex >= 0 && ContainerManager.ManagerData.EncodingOptions.Any())
            {
                onClose?.Invoke();

                if (lb.SelectedValue is EncodingContainer encodingContainer)
                {
                    ContainerManager.SelectEncodingOption(encodingContainer, true);
                }
                // Clearing the selection lets the same item be picked again and raise a new
                // change.
                lb.SelectedIndex = -1;
            }
        }
    }
}
