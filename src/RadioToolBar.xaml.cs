/*
 * Toolbar for the radio view. Its buttons and advanced-operations context menu hand off to the
 * shared RTBusinessLogic from Models, to the recording-timer and station-restriction dialogs, and
 * to the enclosing TabRadioNormalView. The constructor loads the menu from the control's resources
 * and attaches it to the advanced-operations button. It then lets the favorites and freeware
 * helpers add their items to that menu.
 */
using TormeraComponents;
using CytaRo.Common;
using CytaRo.Favorites;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using static BelsaTra.Utils.GUIUtils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for RadioToolBar.xaml
    /// </summary>
    public partial class RadioToolBar : UserControl
    {
        /// <summary>
        /// Read from Models on every access, so the toolbar always follows whatever instance is
        /// currently stored there.
        /// </summary>
        public TormeraComponents.AutoRipContext.RTBusinessLogic BusinessLogic => Models.RTBusinessLogicInstance;
        /// <summary>
        /// Yields null when the business logic or its data model is missing.
        /// </summary>
        private RTListDataContext RipDataContext => BusinessLogic?.DataModel?.RipDataContext;
        public ContextMenu ContextMenuAdvancedOperations;

        public RadioToolBar()
        {
            InitializeComponent();
            // The menu must be fetched after InitializeComponent, because the control's resources
            // are loaded there.
            ContextMenuAdvancedOperations = GetResource("ContextMenuAdvancedOperations", this.Resources) as ContextMenu;
            btnAdvancedOperations.attachContextMenu(ContextMenuAdvancedOperations);
            GlobalMenuFavoritesHelper.Initialize(this.ContextMenuAdvancedOperations, true);
            FreewareAddsMenuHelper.Initialize(this.ContextMenuAdvancedOperations, "RadioGlobalMenuItem");
        }

        private void BtnHome_Click(object sender, RoutedEventArgs e)
        {
            // The current concept is reset before navigating home.
            TormeraConcept.resetCurrentTormeraConcept();
            BusinessLogic.NewApiNavigateHome(false);
        }

        private void BtnShowScheduledRecordings_Click(object sender, RoutedEventArgs e)
        {
            // Opens the timer list through the UI dispatcher after the click handler returns. The
            // menu item below opens the same list synchronously.
            UIDispatcher.BeginInvoke(() =>
            {
                DlgRecTimerList.ShowModeless(BusinessLogic.RecordingTimerBusinessLogic, RipDataContext);
            });
        }

        private void MenuItem_ClickManageRecordingTimers(object sender, RoutedEventArgs e)
        {
            DlgRecTimerList.ShowModeless(BusinessLogic.RecordingTimerBusinessLogic, RipDataContext);
        }

        private void MenuItem_ClickAddStationManually(object sender, RoutedEventArgs e)
        {
            BusinessLogic.OpenAddManuallyStationMFCDialog(string.Empty);
        }

        private void MenuItem_ClickManageStationRestrictions(object sender, RoutedEventArgs e)
        {
            DlgRipListSettings.ShowSettingsDialog();
        }

        private void MenuItem_Click_SetRecordingJob(object sender, RoutedEventArgs e)
        {
            StartOrChange_RecordingJob();
        }

        private void MenuItem_Click_ChangeRecordingJob(object sender, RoutedEventArgs e)
        {
            StartOrChange_RecordingJob();
        }

        private void StartOrChange_RecordingJob()
        {
            // Both menu items share this path, and it does nothing when the toolbar is not inside
            // a TabRadioNormalView.
            GUIUtils.FindAncestor<TabRadioNormalView>(this, null)?.StartOrChange_RecordingJob();
        }
    }
}
