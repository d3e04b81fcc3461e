/*
 * Resizable item display control that exposes the video player hosted inside it and shows the
 * bulk-edit area only alongside the command menu. Construction loads the XAML inside a trace scope
 * and subscribes to the command menu's visibility changes. When the edit-mode-not-possible string
 * resource exists, its text is also passed to the global item display model. The video placeholder
 * and visibility calls go to whatever player VideoParentControl returns, and do nothing when it is
 * not an IVideoPlayerUserControl.
 */
using TormeraComponents;
using CytaRo.ItemDisplay;
using SolneTor;
using ManagedInterfaces;
using MediaManager.ItemDisplay;
using BelsaTra.MediaTags;
using RSLogger;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using GlobalPlayer;
using WebpageWebBrowser;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for ItemDisplayResizable.xaml
    /// </summary>
    public partial class ItemDisplayResizable : UserControl, IVideoPlayerUserControl
    {
        public static IRSLogger LOGGGER = RSLogManager.GetLogger(typeof(ItemDisplayResizable));

        public ItemDisplayResizable()
        {
            using (new ScopedTraceNETSafe("ItemDisplayResizable.InitializeComponent"))
            {
                this.InitializeComponent();
                if (GUIUtils.ExistsResource("ItemDisplay_EditModeNotPossible"))
                {
                    GlobalItemDisplayDataModel.Instance.setMessage_CannotEnterEditMode(GUIUtils.GetStringResource("ItemDisplay_EditModeNotPossible"));
                }

                commandMenuMo.IsVisibleChanged += CommandMenuMusicMo_IsVisibleChanged;
            }
        }

        public Panel VideoPlaceHolder => (VideoParentControl.getVideoPlayer() as IVideoPlayerUserControl)?.VideoPlaceHolder;

        public void setVisible(bool visible)
        {
            (VideoParentControl.getVideoPlayer() as IVideoPlayerUserControl)?.setVisible(visible);
        }

        void CommandMenuMusicMo_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var bulkEditParent = GUIUtils.FindVisualDescendantByType(this, (Border b) => b.Name == "BulkEditParent");
            if (bulkEditParent != null)
            {
                // Shown only when the menu has just become visible and the border's item is
                // editable. A DataContext that is not an ItemDisplayData counts as not editable.
                bulkEditParent.Visibility = (bool)e.NewValue && (bulkEditParent.DataContext as ItemDisplayData)?.IsEditable == true
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }
    }
}
