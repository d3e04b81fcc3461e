// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ActivityFlow.Constants
{
    public partial class ActionTypes
    {

        public object ToManagedString()
        {
            return default;
        }

        public static object ViewTab { get; set; }

        public static object ClickButton { get; set; }

        public static object Swtch { get; set; }

        public static object Open { get; set; }

        public static object View { get; set; }
    }

    public enum Regions
    {
        TabVinylCapture,
        TabVideoCapture,
        TabAudioCapture,
        Options,
        OptionsTab,
        SingleFileEditorAudio,
        SingleFileEditorVideo,
        None,
        TormeRaUnknown,
        TormeRaFaceRestore,
        TormeRaWatermark,
        TormeRaColorSbsApply,
        TormeRaColorSbsMark,
        TormeRaColorSurfaceApply,
        TormeRaColorSurfaceMark,
        TormeRaOverSample,
        TormeRaUpscale,
        TormeRaBoostSpeech,
        TormeRaStemSplit,
        TormeRaBitDepth,
        TormeRaConvert,
        TormeRaAudio,
        ToolsAudioImproveWindow,
        ToolsVideoImproveWindow,
    }
}
