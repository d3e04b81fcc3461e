/*
 * Passes a pick in the methods list to the EncodingMethodsManager found in DataContext. The call
 * is skipped when the picked method is already activated or when the DataContext is some other
 * type.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingMethodsControl.xaml
    /// </summary>
    public partial class EncodingMethodsControl : UserControl
    {
        public EncodingMethodsControl()
        {
            InitializeComponent();
        }

        private void MethodsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is EncodingMethodsManager manager)
            {
                // The IsActivated check keeps the current method from being selected again.
                if (methodsListBox.SelectedValue is EncodingMethod method && !method.IsActivated)
                {
                    manager.SelectEncodingOption(method, true);
                }
            }
        }
    }
}
