// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace DragInfo
{
    public partial class eDropTarget
    {

        public static global::DragInfo.eDropTarget SortIntoList { get; set; }

        public static global::DragInfo.eDropTarget NotSet { get; set; }

        public static global::DragInfo.eDropTarget NothingDragged { get; set; }
        public static global::DragInfo.eDropTarget UnableToDrop { get; set; }

        public static global::DragInfo.eDropTarget Link { get; set; }

        public static global::DragInfo.eDropTarget Insert { get; set; }

        public static global::DragInfo.eDropTarget All { get; set; }

        public static global::DragInfo.eDropTarget Nothing { get; set; }

        public static global::DragInfo.eDropTarget ALL { get; set; }

        public static global::DragInfo.eDropTarget InsertIn { get; set; }

        public static global::DragInfo.eDropTarget None { get; set; }

        public static global::DragInfo.eDropTarget NONE { get; set; }

        public static global::DragInfo.eDropTarget LIST { get; set; }
    }

    public partial class Instance
    {
    }

}
