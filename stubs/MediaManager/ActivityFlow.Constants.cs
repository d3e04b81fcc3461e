// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ActivityFlow.Constants
{
    public partial class ActionTypes
    {

        public object ToManagedString()
        {
            return default;
        }

        public static ActionTypes ViewTab { get; } = new ActionTypes();

        public static ActionTypes ClickButton { get; } = new ActionTypes();

        public static ActionTypes Swtch { get; } = new ActionTypes();

        public static ActionTypes Open { get; } = new ActionTypes();

        public static ActionTypes View { get; } = new ActionTypes();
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
