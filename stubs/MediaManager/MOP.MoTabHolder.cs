// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MOP
{
    public partial class MoTabHolder
    {
        public static bool ClickedOnAllItem { get; set; }

        public partial class MoTabBusinessLogic
        {
            public static MOP.MoTabViewModel getViewModel()
            {
                return default;
            }

            public static void onSelectedContextMenuItem(object arg1)
            {
            }

        public static void showStationInItemDisplay(string arg1)
        {
        }

        public static object hasSelAudioCutterDuplicate(System.Collections.IList items, out bool ac_modeIsActiveForSelection)
        {
            ac_modeIsActiveForSelection = default;
            return default;
        }

        public static void showFileInFolder(MOP.UVItemViewModel item)
        {
        }

        public static bool cutDuplicate(MOP.UVItemViewModel item, MOP.MoDuplicatesDialogViewModel viewModel, System.IntPtr arg3)
        {
            return default;
        }

        public static void finishManagingDuplicates(bool applyDuplicatesChangesOnClosing, MOP.MoDuplicatesDialogViewModel viewModel)
        {
        }

        public static BelsaTra.Utils.IMoConfig getMoConfig()
        {
            return default;
        }

        public static bool startManagingDuplicates(BelsaTra.Utils.MoDuplicatesDialogInput input, MOP.MoDuplicatesDialogViewModel viewModel)
        {
            return default;
        }

        public static bool getAlbumCoverData(MOP.AlbumCoverViewModel viewModel)
        {
            return default;
        }

        public static void setAlbumCover(object items, object cover)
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

        public static MOP.MiniPlayerBusinessLogic MiniPlayerBusinessLogic { get; set; }
    }
}
