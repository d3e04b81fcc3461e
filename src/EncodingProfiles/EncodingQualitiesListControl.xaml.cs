/*
 * Shows quality choices in a popup list and applies a pick to the EncodingQualityOption in
 * DataContext. Extension-type items leave the popup open and are not applied.
 */
using TormeraComponents;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingQualitiesListControl.xaml
    /// </summary>
    public partial class EncodingQualitiesListControl : UserControl
    {
        private Action onClose;

        public EncodingQualitiesListControl()
        {
            InitializeComponent();
        }

        public void SetClosePopupCallback(Action onClose)
        {
            this.onClose = onClose;
        }
        
        private void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ListBox lb && lb.SelectedIndex >= 0)
            {
                if (DataContext is EncodingQualityOption option)
                {
                    // The popup also closes for any value that is not an EncodingQuality, but such
                    // a value is never passed to SelectEncodingQuality below.
                    if (!(lb.SelectedValue is EncodingQuality quality) ||
                        quality.QualityItemType != EncodingQualityItemType.ExtensionItemType)
                    {
                        onClose?.Invoke();
                    }

                    if (lb.SelectedValue is EncodingQuality quality2 && quality2.QualityItemType != EncodingQualityItemType.ExtensionItemType)
                    {
                        option.SelectEncodingQuality(quality2, true);
                    }
                    
                    // Runs for every handled pick, extension items included. The change event this
                    // raises is ignored by the index check above.
                    lb.SelectedIndex = -1;
                }
            }
        }
    }
}
