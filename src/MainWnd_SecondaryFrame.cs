using System.Globalization;
using ManagedConfig;
using System.Windows;
using System.Windows.Controls;
using CytaRo.Converters;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// MainWnd members that other windows and views use: the secondary frame (a full-window view such
    /// as an editor, shown instead of the main frame), the wide tab view, the skin change and the
    /// debugging tool's buy-now button test.
    /// </summary>
    public partial class MainWnd
    {
        /// <summary>
        /// Shows the frame in place of the main frame and its top bar; a frame shown before is
        /// replaced.
        /// </summary>
        public void ShowSecondaryFrame(UIElement frame)
        {
            secondaryFrameAndTopBar.Children.Clear();
            secondaryFrameAndTopBar.Children.Add(frame);
            mainFrameAndTopBar.Visibility = Visibility.Collapsed;
            secondaryFrameAndTopBar.Visibility = Visibility.Visible;
        }

        public void CloseSecondaryFrame()
        {
            mainFrameAndTopBar.Visibility = Visibility.Visible;
            secondaryFrameAndTopBar.Visibility = Visibility.Collapsed;
            secondaryFrameAndTopBar.Children.Clear();
        }

        /// <summary>
        /// A wide tab view gives the tab the whole width: the mini-player and the left pane are
        /// hidden, and with hideMOPanels also the item display below the tab.
        /// </summary>
        public void ActivateWideTabView(bool wide, bool hideMOPanels)
        {
            gridMPParent.Visibility = wide ? Visibility.Collapsed : Visibility.Visible;
            parentOfLeftTabSelectionPanels.Visibility = wide ? Visibility.Collapsed : Visibility.Visible;
            gridItemDisplayAndPlayer_Tabs.Visibility = (wide && hideMOPanels) ? Visibility.Collapsed : Visibility.Visible;

            AdjustGUIHoriz();
        }

        /// <summary>Makes the skin the current one and has the kernel reload it.</summary>
        public void ChangeAndReloadSkin(string skinName)
        {
            StopThreadMonitor();
            CommonConfig.Instance.CurrentSkinName = skinName.ToLower();
            tormeraKernel.reloadSkin();
            StartThreadMonitor();
        }

        /// <summary>
        /// Debugging tool: shows the upgrade buttons of the main window in the style of the given
        /// buy-now button state.
        /// </summary>
        public static void apply_Test_BuyNowButtonState(EnumBuyNowButtonStateType state)
        {
            MainWnd mainWnd = Application.Current.MainWindow as MainWnd;
            if (mainWnd == null)
                return;

            Style style = new UpgradeButton_StyleConverter().Convert(state, typeof(Style), null, CultureInfo.InvariantCulture) as Style;
            foreach (Button button in new Button[] { mainWnd.buttonUpgradeInTopBar_TabArea, mainWnd.buttonUpgradeInTopBar_MPOnly,
                mainWnd.buttonUpgradeInTopBar_ItemDisplayOnly, mainWnd.buttonUpgradeInTopBar_MP, mainWnd.buttonUpgradeOnLeftPanel })
            {
                button.Style = style;
            }
            MainWndStatus.Instance.IsUpgradeButtonVisible = true;
        }
    }
}
