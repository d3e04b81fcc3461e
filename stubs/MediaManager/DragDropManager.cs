// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace DragDropManager
{
    public enum DragInfo
    {
        eDropTarget,
        Instance,
        Into,
        InBetween,
        Index,
        ITEM,
        INVALID,
        None,
        Both,
        VisualSource,
        MoveOnly,
        Absent,
    }

    public partial class DropInfo
    {

        public object TargetItem { get; set; }

        public int InsertIndex { get; set; }

        public static void defaultTranslateDragAndDropItems(DragDropManager.DropInfo dropInfo, out int newIndex, out int oldIndex)
        {
            newIndex = default;
            oldIndex = default;
        }

        public DragDropManager.DragInfo DragInfo { get; set; }
        public DragDropManager.DropInfo Data { get; set; }

        public enum eDropSourceItemPosition
        {
        Before,
        TARGET,
        }
    }

    public partial class ListViewDragDropManager<T>
    {

        public partial class GetDragTarget_event
        {

        public GetDragTarget_event(System.Func<global::DragDropManager.DropInfo, object> mainList_GetDragTraget)
        {
        }
        public GetDragTarget_event()
        {
        }
        }

        public partial class SelectedItemDraggable
        {

        public SelectedItemDraggable(System.Func<global::DragDropManager.DragInfo, bool> mainList_IsSelectedItemDraggable)
        {
        }
        public SelectedItemDraggable()
        {
        }
        }

        public partial class OnDropEvent
        {

        public OnDropEvent(System.Action<global::DragDropManager.DropInfo> mainList_OnDrop)
        {
        }
        public OnDropEvent()
        {
        }
        }

        public bool MultipleDragDrop { get; set; }

        public event System.Func<object, bool> OnStopDragging;

        public event System.Func<object, bool> OnStartDragging;

        public ListViewDragDropManager(System.Windows.Controls.ListBox listBox, string arg2)
        {
        }

        public event System.Action<object> OnDrop;

        public event System.Func<object, global::DragInfo.eDropTarget> GetDragTarget;

        public event System.Func<object, bool> IsSelectedItemDraggable;

        public event System.Func<object, bool> CanAcceptData;

        public ListViewDragDropManager(System.Windows.FrameworkElement target)
        {
        }
        public ListViewDragDropManager()
        {
        }
    }

    public partial class DragDropHelper
    {

        public static global::DragDropManager.MediaFilesInfo3 GetMediaFiles(global::DragDropManager.DropInfo d)
        {
            return default;
        }
        public static global::DragDropManager.ExpandDropFolders ExpandDropFolders(System.Collections.Generic.IEnumerable<string> arg1)
        {
            return default;
        }
    }


    public partial class ExpandDropFolders
    {
    }

    public partial class MediaFileVmsInfo
    {
    }

    public partial class MediaFilesInfo3
    {
    }


    public partial class MediaFileVmsInfo2
    {
    }


    public partial class MediaFileVmsInfo3
    {
    }


    public partial class MediaFileVmsInfo4
    {
    }

}
