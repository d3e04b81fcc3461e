// Stand-in for the product's MediaManager library: only the members that this program uses.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace DragDropManager
{
    /// <summary>What is being dragged; Instance is the drag under way (null when none).</summary>
    public partial class DragInfo
    {
        public enum eDropTarget
        {
            NotSet, None, NONE, Nothing, NothingDragged, UnableToDrop, INVALID, Absent,
            SortIntoList, Link, Insert, InsertIn, Into, InBetween, All, ALL, LIST, ITEM, Both, MoveOnly, HierarchyTarget,
        }

        public static DragInfo Instance { get; set; }

        public object SourceItem { get; set; }

        public IList SourceItems { get; set; } = new List<object>();

        public int Index { get; set; }

        public object VisualSource { get; set; }

        public System.Windows.DependencyObject VisualSourceItem { get; set; }
    }

    /// <summary>Where the dragged data is dropped.</summary>
    public partial class DropInfo
    {
        public enum eDropSourceItemPosition
        {
            Before,
            AboveDropTarget,
            TARGET,
        }

        public DragInfo DragInfo { get; set; } = new DragInfo();

        public object Data { get; set; }

        public object TargetItem { get; set; }

        public IEnumerable TargetCollection { get; set; }

        public int InsertIndex { get; set; }

        public eDropSourceItemPosition DropSourceItemPosition { get; set; }

        public object VisualTarget { get; set; }

        public bool DropOnEmptySpace { get; set; }

        /// <summary>Gives the new and old index of a drag inside one list.</summary>
        public static void defaultTranslateDragAndDropItems(DropInfo dropInfo, out int newIndex, out int oldIndex)
        {
            oldIndex = dropInfo.DragInfo?.Index ?? -1;
            newIndex = oldIndex >= 0 && dropInfo.InsertIndex > oldIndex ? dropInfo.InsertIndex - 1 : dropInfo.InsertIndex;
        }
    }

    /// <summary>Drag and drop on an items control; the host raises the events.</summary>
    public partial class ListViewDragDropManager<T>
    {
        public delegate DragInfo.eDropTarget GetDragTarget_event(DropInfo dropInfo);

        public delegate bool SelectedItemDraggable(DragInfo dragInfo);

        public delegate void OnDropEvent(DropInfo dropInfo);

        public ListViewDragDropManager(FrameworkElement target, string name = null)
        {
            Target = target;
            Name = name;
        }

        public FrameworkElement Target { get; }

        public string Name { get; }

        public bool MultipleDragDrop { get; set; }

        public event Action<IDataObject> OnStartDragging;

        public event Action<IDataObject> OnStopDragging;

        public event OnDropEvent OnDrop;

        public event GetDragTarget_event GetDragTarget;

        public event SelectedItemDraggable IsSelectedItemDraggable;

        public event Func<DropInfo, bool> CanAcceptData;
    }
}
