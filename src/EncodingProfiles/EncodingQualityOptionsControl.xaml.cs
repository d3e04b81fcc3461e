/*
 * Passes a pick in the quality options list to the EncodingQualitiesManager in DataContext, but
 * only when the picked option is not already activated. With any other DataContext the pick does
 * nothing.
 */
using System.Windows.Controls;
using TormeraComponents;
using BelsaTra.RSControls;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingQualityOptionsControl.xaml
    /// </summary>
    public partial class EncodingQualityOptionsControl : UserControl
    {
        public EncodingQualityOptionsControl()
        {
            InitializeComponent();
        }

        private void QualityOptionsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is EncodingQualitiesManager manager)
            {
                // Picking the option that is already active therefore makes no call.
                if (qualityOptionsListBox.SelectedValue is EncodingQualityOption option && !option.IsActivated)
                {
                    manager.SelectEncodingOption(option, true);
                }
            }
        }
    }
}
