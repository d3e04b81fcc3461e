using System;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.DebuggingTool;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Interaction logic for LicensePage.xaml
    /// </summary>
    public partial class LicensePage : UserControl
    {
        public LicensePage()
        {
            InitializeComponent();

            // Every enum value except Unkown is listed, so the combo offers only real button
            // states.
            foreach (EnumBuyNowButtonStateType val in Enum.GetValues(typeof(EnumBuyNowButtonStateType)))
            {
                if (val != EnumBuyNowButtonStateType.Unkown)
                    comboTestBuyNowButtonStates.Items.Add(val);
            }

            comboTestBuyNowButtonStates.SelectedIndex = 0;
            // The handler is attached after the index is set above, so filling the combo in the
            // constructor does not apply a test state.
            comboTestBuyNowButtonStates.SelectionChanged += ComboTestBuyNowButtonStates_SelectionChanged;
        }

        /// <summary>
        /// Null when the DataContext is missing or is not a LicensePageVm.
        /// </summary>
        public LicensePageVm Vm => DataContext as LicensePageVm;
        
        private void WPFTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            WPFTextBox txtbox = sender as WPFTextBox;
            // A sender that is not a WPFTextBox gives a null scroll viewer, so nothing changes.
            ScrollViewer scroll = (sender is WPFTextBox) ? GUIUtils.FindVisualChild<ScrollViewer>(txtbox) : null;
            if (scroll != null)
            {
                scroll.VerticalAlignment = VerticalAlignment.Center;
            }
        }
        
        private void ComboTestBuyNowButtonStates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection has no added items, so the count check stops the cast on an
            // empty list.
            if (e.AddedItems.Count > 0 && (EnumBuyNowButtonStateType)e.AddedItems[0] != EnumBuyNowButtonStateType.Unkown)
            {
                MainWnd.apply_Test_BuyNowButtonState((EnumBuyNowButtonStateType)e.AddedItems[0]);
            }
        }

        
        private void TestBuyNowButtonStatesToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Set on every click, whether the toggle turns testing on or off.
            MainWndStatus.Instance.IsUpgradeButtonAllowedInOptions = true;
            // Only while testing is on is the combo's current state applied again.
            if (DebugWindowVm.Instance.TestBuyNowButtonStates)
            {
                MainWnd.apply_Test_BuyNowButtonState((EnumBuyNowButtonStateType)comboTestBuyNowButtonStates.SelectedItem);
            }
        }
        
        
        private void ToggleUpdateButton_Click(object sender, RoutedEventArgs e)
        {
            TormeraUpdateGuiData.Instance.DEBUG_toggleUpdateButtonVisibility();
        }
    }
}
