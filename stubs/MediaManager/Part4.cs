// Stand-in for the product's ImproveFiles, EncodingProfiles, ManagedInterfaces, BelsaTra.Utils, SearchMusic and TormeraComponents libraries: only the members that this program uses.

namespace ImproveFiles.AI
{
    // The generator had taken PluginVm for a namespace; its nested types stand here.
    public partial class PluginVm
    {
        public enum Categories
        {
            General,
            Anime,
        }

        public enum PluginType
        {
            SpeechToText,
            VoiceActivityDetection,
            StemSplitter,
            SampleRateConverter,
            FaceRestorator,
            FaceDetector,
            ColorCorrector,
            FPSMultiplier,
            VideoUpscaler,
            Vad,
            speechToTextSentences,
        }

        public partial class InstallProgress
        {
        }

        public partial class IsInstalledToken
        {
        }

    }
}

namespace EncodingProfiles
{
    public partial interface IEncodingProfileSettings
    {
        bool IsLossless { get; }
        int EncodingProfileSampleRate { get; }
        int EncodingProfileAudioBitsPerSample { get; }
        int EncodingProfileAudioBitRate { get; }
        string EncodingProfileContainerFormat { get; }
    }
}

namespace ManagedInterfaces
{
    public enum EnumPluginFunctionality
    {
        MusicPlugin,
        LocalPlayerPlugin,
        PluginFunctionality_Recording,
        PluginFunctionality_WebBased,
        DownloadMethod,
        Preview,
        Player,
        PLUGIN_FUNC_COMMAND,
    }

    public partial interface IPluginsOperations
    {
        ILocalPlayerPluginManaged GetLocalPluginByName(string pluginName);
    }

    public partial interface ILocalPlayerPluginManaged
    {
        int GetMaxDownloadLimitBeforeWarning();
        int TotalRecorded { get; set; }
    }

    public partial class BindableObject : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}

namespace BelsaTra.Utils
{
    public static partial class DependencyObjectExtensions
    {
        public static T FindVisualAncestorByType<T>(this System.Windows.DependencyObject source) where T : System.Windows.DependencyObject
        {
            System.Windows.DependencyObject current = source == null ? null : System.Windows.Media.VisualTreeHelper.GetParent(source);
            while (current != null && !(current is T))
            {
                current = System.Windows.Media.VisualTreeHelper.GetParent(current);
            }
            return current as T;
        }
    }
}

namespace SearchMusic
{
    public partial class SearchMusicBusinessLogic : Wishlist.WishesAndSearchBusinessLogicBase
    {
    }
}

namespace TormeraComponents
{
    public partial class TormeraOptionsDialogHelper
    {
        public static void openOptionsDialog(object page, bool arg2 = false)
        {
        }
    }
}

namespace TormeraComponents.TaskDialogs
{
    public partial class TaskDialog
    {
        public static void ShowMessage(string text, object title = null)
        {
        }
    }
}
