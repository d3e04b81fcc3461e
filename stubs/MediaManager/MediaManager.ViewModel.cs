// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.ViewModel
{
    public partial class PropertiesEditorVm
    {

        public object AddSubtitle(string fileName)
        {
            return default;
        }

        public BelsaTra.Utils.MovieTagsFromInternetCommand MovieTagsFromInternetCommand { get; set; } = new BelsaTra.Utils.MovieTagsFromInternetCommand();

        public BelsaTra.Utils.MusicTagsFromInternetCommand MusicTagsFromInternetCommand { get; set; } = new BelsaTra.Utils.MusicTagsFromInternetCommand();

        public BelsaTra.Utils.SaveCommand SaveCommand { get; set; }

        public MoItemDisplayData ItemDisplayData { get; set; }

        public MediaManager.ViewModel.MoEditableData EditableData { get; set; }

        public BelsaTra.Utils.SaveTagsCommand SaveTagsCommand { get; set; } = new BelsaTra.Utils.SaveTagsCommand();
        public void Initialize(MoItemDisplayData itemDisplayData)
        {
        }
    }

    public partial class MoMultiProposalData : System.Windows.Controls.Control
    {
        public static readonly System.Windows.DependencyProperty PossibleValuesProperty = System.Windows.DependencyProperty.Register("PossibleValues", typeof(object), typeof(MoMultiProposalData), new System.Windows.PropertyMetadata(default(object)));

        public object PossibleValues
        {
            get { return GetValue(PossibleValuesProperty); }
            set { SetValue(PossibleValuesProperty, value); }
        }

        public bool FillCurrentValue { get; set; }
    }

    public enum AudioVideoModes
    {
        Other,
        All,
        Any,
        Video,
        Audio,
    }

    public partial class CategoryItemView
    {
        public BelsaTra.Utils.CategoryItemTypes Type { get; set; }
    }

    public partial class CommandsCenterBase
    {

        public static object GetFile(object item)
        {
            return default;
        }

        public static event System.Action<System.Collections.Generic.List<FileVm>> DeletingFiles;
        public static System.Collections.Generic.IEnumerable<FileVm> GetFiles(MediaManager.ViewModel.IRichViewItem i, bool arg2)
        {
            return default;
        }

        public static void SearchMovieTagsFromInternet(object arg1, object arg2, System.Windows.Window arg3)
        {
        }

        public static void OpenSingleFileEditor(object arg1)
        {
        }
    }

    public partial class DuplicatesConfig
    {
        public static MediaManager.ViewModel.MusicDuplicates MusicDuplicates { get; set; }
    }

    public partial class GeneratePlaylistVm
    {

        public void UncheckAllDevices()
        {
        }

        public bool DataGenerated { get; set; }

        public void OnOk()
        {
        }

        public static MediaManager.ViewModel.SortModes SortModes { get; set; } = new MediaManager.ViewModel.SortModes();

        public bool IsSimilarArtistMode { get; set; }

        public static MediaManager.ViewModel.UncheckedDevices UncheckedDevices { get; set; } = new MediaManager.ViewModel.UncheckedDevices();

        public void CheckAllDevices()
        {
        }
        public bool IsValid { get; set; }

        public string SearchText { get; set; }

        public object SortMode { get; set; }

        public MediaManager.ViewModel.AudioVideoModes AudioVideoMode { get; set; }

        public void UncheckDevice(global::MediaManager.Model.Device device)
        {
            if (!UncheckedDevices.Contains(device))
                UncheckedDevices.Add(device);
        }

        public void CheckDevice(global::MediaManager.Model.Device device)
        {
            UncheckedDevices.Remove(device);
        }

        public object Genre { get; set; }

        public object Artist { get; set; }
    }

    public partial class GenreVm
    {
        public string Name { get; set; }
    }


    public partial interface IFilesProvider
    {
        System.Collections.Generic.IEnumerable<FileVm> Files { get; set; }
    }

    public partial interface IRichViewItem
    {
    }

    public partial interface ITimedSubtitleEntry
    {
        double StartTime { get; }

        double EndTime { get; }

        double MidTime { get; }
    }

    public partial class MiniPlayerVm
    {

        public object CurrentPlaylist { get; set; }
        public object CurrentWrapper { get; set; }
    }

    public partial class MoEditableData
    {

        public MediaManager.ViewModel.AllProperties AllProperties { get; set; } = new MediaManager.ViewModel.AllProperties();

        public MediaManager.ViewModel.Subtitles Subtitles { get; set; }

        public MediaManager.ViewModel.MediaType MediaType { get; set; } = new MediaManager.ViewModel.MediaType();

        public MediaManager.ViewModel.EpisodeNumber EpisodeNumber { get; set; }

        public MediaManager.ViewModel.SeasonNumber SeasonNumber { get; set; }

        public MediaManager.ViewModel.YearInfo Year { get; set; }

        public MediaManager.ViewModel.PureTitle PureTitle { get; set; } = new MediaManager.ViewModel.PureTitle();
        public MediaManager.ViewModel.PrimaryPicturePath PrimaryPicturePath { get; set; } = new MediaManager.ViewModel.PrimaryPicturePath();
    }

    public partial class OverviewDataModel
    {

        public void CollapseAllTracks()
        {
        }

        public MediaManager.ViewModel.SelectedItemsInfo2 SelectedItems { get; } = new MediaManager.ViewModel.SelectedItemsInfo2();

        public int TilesLimit { get; set; }

        public int ArtistColumns { get; set; }

        public int TrackColumns { get; set; }

        public int ArtistRows { get; set; }

        public double TrackRows { get; set; }
        public object ExpandedTile { get; set; }

        public bool TileHasMoreTracksToLoad { get; set; }
    }

    public enum RecordedModes
    {
        NotRecorded,
        Recorded,
        All,
    }

    public partial class TranslateSubtitlesVm
    {

        public static MediaManager.ViewModel.TextOnlyStringArray GetTextOnlyStringArray(string[] subtitleArray)
        {
            return new MediaManager.ViewModel.TextOnlyStringArray();
        }

        public System.Globalization.CultureInfo SelectedLanguage { get; set; }

        public string TranslatedText { get; set; }

        public MediaManager.ViewModel.StopCommand StopCommand { get; set; } = new MediaManager.ViewModel.StopCommand();

        public string CurrentText { get; set; }
        public string CurrentLanguage { get; set; }
    }


    public partial class AllProperties
    {
        private readonly System.Collections.Generic.List<object> properties = new System.Collections.Generic.List<object>();

        /// <summary>How many of the (empty) list of editable properties the predicate answers true for.</summary>
        public int Count(System.Func<object, object> arg1)
        {
            return System.Linq.Enumerable.Count(properties, p => true.Equals(arg1(p)));
        }
    }

    public partial class MediaType
    {
        public MediaManager.Model.MediaTypes Value { get; set; }
    }

    public partial class MusicDuplicates
    {

        public bool IsCleaningUpDuplicates { get; set; }
        public bool CombineDuplicates { get; set; }
    }

    public partial class PrimaryPicturePath
    {
        public string Value { get; set; }
    }

    public partial class PureTitle
    {
        public object Value { get; set; }
    }

    /// <summary>The items selected in the overview.</summary>
    public partial class SelectedItemsInfo2 : System.Collections.ObjectModel.ObservableCollection<object>
    {
    }


    public partial class SortModes
    {

        public object RandomOrder { get; set; }

        public object AlphabeticalZA { get; set; }
        public object AlphabeticalAZ { get; set; }
    }

    public partial class StopCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class Subtitles
    {
        public bool IsModified { get; set; }
    }

    public partial class TextOnlyStringArray
    {
        public object FirstOrDefault()
        {
            return default;
        }
    }

    public partial class UncheckedDevices : System.Collections.Generic.List<global::MediaManager.Model.Device>
    {
    }


    public partial class EpisodeNumber
    {
        public int Value { get; set; }
    }

    public static partial class ObjectExtensions
    {
        public static void DiscardChanges(this object source)
        {
        }
    }

    public partial class SeasonNumber
    {
        public int Value { get; set; }
    }

    public partial class YearInfo
    {
        public void DiscardChanges()
        {
        }
    }


}
