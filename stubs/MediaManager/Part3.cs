// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MOP
{
    public partial class UVItemViewModel
    {
        public enum ItemTemplateType
        {
            Empty,
            Category,
            MainCategory,
            Name,
            Text,
            SEPARATOR,
            MAE_CATEGORY,
            MAE_MAIN_CATEGORY,
            MAE_AV_CATEGORY,
            IMAGE,
            HEADER,
            Tag,
            AddTag,
            Action,
            File,
            Folder,
            Root,
            NORMAL,
        }

        public string ArtistUID { get; set; }
    }
}

namespace InplaceEditManager
{
    public partial class ListBoxEditItemFeature
    {
        public delegate void ListBoxEditItemModeEventHandler(object sender, InplaceEditManager.ListBoxEditItemModeEventArgs e);
    }
}

namespace MediaManager.DeviceConfig
{
    public partial class DeviceEditorVm
    {
        public partial class AddEditItem
        {
        }

        public partial class MediaSaveRulesVM
        {
            public int ErrorCount { get; set; }

            public string BaseFolder { get; set; }
            public MediaManager.Model.Device Device { get; set; }
        }
    }
}

namespace GlobalPlayer
{
    public partial class PlayList
    {
        protected virtual void playDisplayItem(SolneTor.ItemDisplayData displayItem, bool popUpVideoWindow, bool? next = null)
        {
        }
    }
}

namespace TormeraComponents.TormeraSync
{
    public partial class PlaylistsSynchronizer
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        /// <summary>The product's string table is absent: the key stands for its text.</summary>
        public static string GetStringResource(string key)
        {
            return key;
        }
    }
}
