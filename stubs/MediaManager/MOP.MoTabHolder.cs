// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MOP.MoTabHolder
{
    public partial class ClickedOnAllItem
    {
    }

    public partial class MoTabBusinessLogic
    {
        public static MOP.MoTabHolder.GetViewModelInfo getViewModel()
        {
            return default;
        }

        public static void onSelectedContextMenuItem(object arg1)
        {
        }
    }

    public partial class MusicOrganizerManaged
    {

        public static void onTagsMenuAction(ManagedInterfaces.TagsMenuActions action, object arg2)
        {
        }

        public static object getTagsMenuActionsState(BelsaTra.Utils.MoFunctionsLocation location)
        {
            return default;
        }

        public static void getDuplicateFilesInfo(BelsaTra.RSControls.DuplicateFilesPathsInfo f)
        {
        }
        public static System.Collections.Generic.IEnumerable<string> getMusicCollectionGenresList()
        {
            return default;
        }
    }

    public partial class GetMusicCollectionGenresList
    {
    }

    public partial class GetViewModelInfo
    {
        public MOP.MoTabHolder.UIStateInfo UIState { get; set; }
    }


    public partial class UIStateInfo
    {
        public MOP.MoTab MoTab { get; set; }
    }

}
