// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils
{
    public partial class AlbumFileGroup
    {
        public BelsaTra.Utils.ItemDisplayDataInfo4 ItemDisplayData { get; set; } = new BelsaTra.Utils.ItemDisplayDataInfo4();
    }

    public partial class AllIntervals : System.Collections.Generic.List<TormeraComponents.FileEditor.TimeInterval>
    {
    }

    public partial class BurnAudiobooksCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class CommandsInfo2
    {
        public BelsaTra.Utils.SingleFileEditor SingleFileEditor { get; set; } = new BelsaTra.Utils.SingleFileEditor();
    }

    public partial class CurrentWishlistItem
    {

        public object WishlistUID { get; set; }

        public BelsaTra.Utils.CurrentFulfillmentJobInfo CurrentFulfillmentJob { get; set; } = new BelsaTra.Utils.CurrentFulfillmentJobInfo();

        public bool IsFulfilling { get; set; }
        public string WishlistName { get; set; }
    }

    public partial class DefaultVideo
    {

        public int NumberOfFrames { get; set; }
        public double Framerate { get; set; }
    }

    public partial class DeviceInfo4
    {
        public BelsaTra.Utils.DeviceInfo7 Device { get; set; } = new BelsaTra.Utils.DeviceInfo7();
    }

    public partial class DistinctInfo
    {
    }

    public partial class FbDefaultOrderedColumns : System.Collections.Generic.List<MediaManager.ViewModel.MoColumns>
    {
    }

    public partial class FirstOrDefaultInfo
    {
    }

    public partial class FirstOrDefaultInfo2
    {
        public ImproveFiles.JobTypes Type { get; set; }
    }

    public partial class Format
    {

        public BelsaTra.Utils.PrimaryFormatList PrimaryFormatList { get; set; } = new BelsaTra.Utils.PrimaryFormatList();
        public bool HasVideo { get; set; }
    }

    public partial class GetResource<T>
    {
    }

    public partial class ImprovementJobsView
    {
        public int Count { get; set; }
    }

    public partial class InfoTextBox
    {
        public object TextBoxNormal { get; set; }
    }

    public static partial class Int32Extensions
    {
        public static bool IsWholeNumber(this int source)
        {
            return default;
        }
    }

    public partial class ItemDisplayDataInfo2
    {
        public MediaManager.ViewModel.MoEditableData EditableData { get; set; } = new MediaManager.ViewModel.MoEditableData();

        public object Genre { get; set; }

        public object Album { get; set; }
        public object Artist { get; set; }

        public int Year { get; set; }
    }

    public partial class MaeDefaultOrderedColumns : System.Collections.Generic.List<MediaManager.ViewModel.MoColumns>
    {
    }


    public partial class MovieTagsFromInternetCommand
    {
        public void Execute(object owner)
        {
        }
    }

    public partial class MpTrackInfoItem
    {

        public BelsaTra.Utils.MpFormatTrackInfo.MpTextTypeStyle TextTypeStyle { get; set; }
        public string Text { get; set; }
    }

    public partial class MusicDefaultOrderedColumns : System.Collections.Generic.List<MediaManager.ViewModel.MoColumns>
    {
    }

    public partial class MusicTagsFromInternetCommand
    {
        public void Execute(object owner)
        {
        }
    }


    public partial class QualityProfiles
    {

        public System.Collections.Generic.IEnumerator<Capture.RecordingQualityProfile> GetEnumerator()
        {
            yield break;
        }
        public int Count { get; set; }
    }

    public partial class RetryFullScreenIntervalMilliSecs
    {
        public sbyte GetValueOrDefault()
        {
            return default;
        }
    }

    public partial class RichTrackViewWrapper
    {
        public MediaManager.ViewModel.DeviceVm Device { get; set; } = new MediaManager.ViewModel.DeviceVm();
    }

    public partial class SaveCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class VideoStreams
    {
        public int Count { get; set; }
    }

    public partial class WhereInfo2
    {
        public System.Collections.Generic.IEnumerator<BelsaTra.Utils.WhereInfo2Item> GetEnumerator()
        {
            yield break;
        }
    }

    public partial class _offset
    {
        public double Y { get; set; }
    }

    public partial class _viewport
    {
        public double Height { get; set; }
    }

    public partial class CurrentFulfillmentJobInfo
    {
        public ManagedConfig.MediaTypes FulfillmentMediaType { get; set; }
    }

    public partial class DeviceConfigInfo
    {
        public bool IsCopyMode { get; set; }

        public bool IsListenMode { get; set; }
    }

    public partial class DeviceInfo7
    {
        public bool IsReadOnly { get; set; }
    }

    public partial class FileItem
    {

        public BelsaTra.Utils.FailReasons FailReason { get; set; }
        public BelsaTra.Utils.FileStates State { get; set; }
    }


    public partial class PrimaryFormatList
    {
        public int Count { get; set; }
    }

    public partial class SelectionManagerInfo
    {
        public object SelectedFiles { get; set; }
    }

    public partial class SingleFileEditor
    {
    }

    public partial class TranslatePoint
    {
    }

    public partial class WhereInfo2Item
    {

        public BelsaTra.Utils.ItemsInfo5 Items { get; set; }

        public string BindingTarget { get; set; }
        public bool ExpectedSubmenuOpened { get; set; }
    }


    public partial class DesiredSize
    {
        public double Width { get; set; }
    }

    public partial class EntityInfo2
    {
        public object Device { get; set; }
    }

    public partial class ItemDisplayDataInfo4
    {

        public int Year { get; set; }

        public string Album { get; set; }
        public string Artist { get; set; }
    }

    public partial class ItemsInfo5
    {
        public void Remove(object menuItem)
        {
        }
    }

    public partial class KeyInfo2
    {
        public string Name { get; set; }
    }

    public partial class SelectManyInfo3
    {
    }


    public partial class ButtonInfo2
    {
        public string url { get; set; }
    }



    public static partial class ButtonExtensions
    {
        public static void attachContextMenu(this System.Windows.Controls.Button source, System.Windows.Controls.ContextMenu menu)
        {
        }
    }

    public partial class CoversListBox
    {

        public static object SelectedItem { get; set; }
        public static System.Collections.Generic.IEnumerable<System.Windows.Media.ImageSource> ItemsSource { get; set; }
    }

    public partial class CoversPopup
    {
        public static bool IsOpen { get; set; }
    }

    public static partial class ImageExtensions
    {
        public static void SetScrollableContent(this System.Windows.Controls.Image source, BelsaTra.RSControls.WPFListViewBase lb)
        {
        }

        public static void SetHeaderBackground(this System.Windows.Controls.Image source, object scrollableHeaderBgPlaceHolder)
        {
        }

        public static void AddFixedElement(this System.Windows.Controls.Image source, object listHeader)
        {
        }

        public static void SetHeader(this System.Windows.Controls.Image source, object selectedCategoriesParent)
        {
        }
    }

    public partial class BusinessLogicBridge
    {

        public object GetAllMoPluginsList()
        {
            return default;
        }
        public BelsaTra.Utils.AllPluginsList GetAllPluginsList()
        {
            return default;
        }
    }

    public partial class StateNotifier
    {
        public void AddListener(System.Action onPluginStateChanged)
        {
        }
    }


    public partial class AllPluginsList
    {
        public BelsaTra.Utils.FirstOrDefaultInfo7 FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }
    }


    public partial class FirstOrDefaultInfo7
    {
    }


    public partial class AllowedLengths
    {
    }

    public partial class ShowDialog
    {
    }

}

namespace BelsaTra.Utils
{





    public static partial class ImageExtensions
    {
        public static object GetBrowserHolder(this System.Windows.Controls.Image source)
        {
            return default;
        }
    }

    public static partial class MenuExtensions
    {
    }

    public partial class ListBoxEditItemFeatureInfo
    {
        public event System.Action<System.EventHandler<InplaceEditManager.ListBoxEditItemModeEventArgs>> EditItemMode;
    }










    public delegate void SortOrderChangedDelegate(object item);

    public partial class MiniPlayerBusinessLogic
    {
        public BelsaTra.Utils.GetDataModelInfo getDataModel()
        {
            return default;
        }
    }


    public partial class GetDataModelInfo
    {

        public MOP.CurrentPlaylistDataModel TabPlaylist { get; set; }
        public MOP.CurrentPlaylistDataModel MiniplayerPlaylist { get; set; }
    }

    public partial class SelectedItem
    {
    }


}
