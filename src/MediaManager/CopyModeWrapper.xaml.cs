/*
 * Turns the hosting list view into a drop target that copies dragged media files onto the device
 * of the item they land on. On load it wires a drag-drop manager whose target check and drop
 * handler compute the same file set, leaving out files already on that device, and the drop queues
 * a background copy job.
 */
using MediaManager;
using MediaManager.DeviceConfig;
using MediaManager.Model;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for CopyModeWrapper.xaml
    /// </summary>
    public partial class CopyModeWrapper : UserControl
    {
        public CopyModeWrapper()
        {
            InitializeComponent();
        }

        public bool IsDragDropDisabled { get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // init list view drag drop manager
            if (IsDragDropDisabled)
                return;

            var dragMgr = new DragDropManager.ListViewDragDropManager<object>(sender as FrameworkElement);
            // Items are never dragged out of this list; it only receives drops.
            dragMgr.IsSelectedItemDraggable += d => false;
            dragMgr.CanAcceptData += d => true;
            dragMgr.GetDragTarget += GetDragTarget;
            dragMgr.OnDrop += OnDropped;
        }

        private static DragDropManager.DragInfo.eDropTarget GetDragTarget(DragDropManager.DropInfo dropInfo)
        {
            var device = (dropInfo.TargetItem as IDeviceCollectionWrapper).Device.Device;
            var files = GetFilesToCopy(dropInfo, device);
            // A read-only device, or a drop whose files are all on the target device already,
            // refuses the drop.
            if (device.IsReadOnly || !files.Any())
                return DragDropManager.DragInfo.eDropTarget.None;
            return DragDropManager.DragInfo.eDropTarget.Into;
        }

        private static void OnDropped(DragDropManager.DropInfo dropInfo)
        {
            var device = (dropInfo.TargetItem as IDeviceCollectionWrapper).Device.Device;
            var files = GetFilesToCopy(dropInfo, device);
            MoManager.Instance.BackgroundJobs.CopyFiles(files, device, null);
        }

        /// <summary>
        /// Files already stored on the target device are left out, so copying a device's own files
        /// onto it yields nothing.
        /// </summary>
        private static MediaFile[] GetFilesToCopy(DragDropManager.DropInfo dropInfo, Device device) =>
            DragDropHelper.GetMediaFiles(dropInfo).Where(f => f.Device != device).ToArray();
    }
}
