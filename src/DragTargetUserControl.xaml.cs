/*
 * Wires two drop areas that send dropped media to the improve-files workflow through an
 * AddFilesToImproveMessage. The default area passes false and the custom area passes true as that
 * message's first flag. Each area handles drags of media items through a ListViewDragDropManager
 * set up on Loaded, and handles file drops from outside through its Drop handler.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;
using ManagedInterfaces;
using GalaSoft.MvvmLight.Messaging;
using DragDropManager;
using CytaRo.MediaManager;
using System.ComponentModel;
using ImproveFiles;
using global::MediaManager.Model;
using global::MediaManager.ViewModel;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for DragTargetUserControl.xaml
    /// </summary>
    public partial class DragTargetUserControl : UserControl
    {
        public static readonly DependencyProperty VmProperty =
            DependencyProperty.Register("Vm", typeof(JobsViewVm),
                typeof(DragTargetUserControl));
        public DragTargetUserControl()
        {
            InitializeComponent();
        }

        public JobsViewVm Vm
        {
            get => (JobsViewVm)GetValue(VmProperty);
            set => SetValue(VmProperty, value);
        }

        private void defaultTarget_Drop(object sender, DragEventArgs e)
        {
            OnDropExternalFiles(e, false);
        }

        private void defaultTarget_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeDragDrop(sender as FrameworkElement, false);
        }

        private void customTarget_Drop(object sender, DragEventArgs e)
        {
            OnDropExternalFiles(e, true);
        }

        private void customTarget_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeDragDrop(sender as FrameworkElement, true);
        }

        static void InitializeDragDrop(FrameworkElement target, bool openChooseWindow)
        {
            // Items can be dropped here but never dragged out of it, and CanDrop decides for each
            // drag whether a drop is allowed.
            var ldm = new ListViewDragDropManager<object>(target) { MultipleDragDrop = true };
            ldm.CanAcceptData += d => true;
            ldm.IsSelectedItemDraggable += d => false;
            ldm.GetDragTarget += d => CanDrop(d);

            ldm.OnDrop += dropInfo =>
            {
                var mediaFiles = DragDropHelper.GetMediaFileVms(dropInfo).ToArray();
                // Nothing is sent when the drop yields no media file view models.
                if (mediaFiles.Length == 0) return;

                Messenger.Default.Send(new AddFilesToImproveMessage(openChooseWindow, true, mediaFiles));
            };
        }

        private static DragInfo.eDropTarget CanDrop(DropInfo d)
        {
            // Only files on real devices count. Two distinct IsVideo values are enough to tell a
            // uniform drag from a mixed one.
            var modes = DragDropHelper.GetMediaFiles(d)
                .Where(f => f.Device.IsReal)
                .Select(mf => mf.IsVideo).Distinct().Take(2).ToList();
            // Exactly one mode is required. Two videos and one audio file give [true, false] and
            // are refused, and a drag with no real-device files gives an empty list and is refused
            // too. A uniform drag first switches the improve tab view to that mode.
            if (modes.Count != 1) return DragInfo.eDropTarget.UnableToDrop;
            IImproveFilesBs.Instance.selectTabView(modes[0]);
            return DragInfo.eDropTarget.NothingDragged;
        }

        private static void OnDropExternalFiles(DragEventArgs e, bool openChooseWindow)
        {
            // Returns early whenever DragInfo.Instance is set, so this path handles only drops
            // made while no such drag info exists.
            if (DragInfo.Instance != null) return;

            if (e.Data is DataObject data && data.ContainsFileDropList())
            {
                // Dropped folders are expanded into files, and the event is marked handled only
                // when at least one file is sent.
                var files = DragDropHelper.ExpandDropFolders(data.GetFileDropList().OfType<string>()).ToArray();
                if (files.Length == 0) return;
                Messenger.Default.Send(new AddFilesToImproveMessage(openChooseWindow, true, files, null));
                e.Handled = true;
            }
        }
    }
}
