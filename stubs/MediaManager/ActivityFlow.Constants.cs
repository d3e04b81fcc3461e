// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ActivityFlow.Constants
{
    public partial class ActionTypes
    {

        public object ToManagedString()
        {
            return default;
        }

        public static ActionTypes ViewTab { get; set; }

        public static ActionTypes ClickButton { get; set; }

        public static ActionTypes Swtch { get; set; }

        public static ActionTypes Open { get; set; }

        public static ActionTypes View { get; set; }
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
