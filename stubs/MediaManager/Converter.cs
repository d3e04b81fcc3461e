// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Converter
{
    public partial class ConverterPlayer
    {
        public static object ITunes { get; set; }
    }

    public partial interface IConverterFileAdditionProgress
    {

        uint NotSupportedCount { get; set; }

        uint DuplicateCount { get; set; }
        uint AddedCount { get; set; }
    }

    public partial interface IConverterService
    {

        event System.Action<bool, bool> SessionEnd;

        event System.Action<int, bool> SessionBegin;

        Converter.IConverterVcdw Vcdw { get; set; }

        Converter.IConverterTrackCollection TrackCollection { get; set; }

        Converter.IConverterTrackProgressFormatter TrackProgressFormatter { get; set; }
        BelsaTra.RSControls.UserConfirmationResult StopConversion(bool arg1);
    }

    public partial interface IConverterServiceEnvironment
    {
        bool IsPlayerInstalled(object iTunes);
    }

    public partial interface IConverterTrack
    {

        bool IsAudioBook { get; set; }

        bool IsProtected { get; set; }

        bool HasVideo { get; set; }
        string FilePath { get; set; }
    }

    public partial interface IConverterTrackCollection
    {

        void CancelFileAddition();

        event System.Action FileAdditionFinished;
        event System.Action<Converter.IConverterFileAdditionProgress, bool> FileAdditionStarted;
    }

    public partial interface IConverterTrackCollectionAdder
    {
        void AddFiles(System.Collections.Generic.List<string> arg1);
    }

    public partial interface IConverterTrackProgressFormatter
    {

        string FormatTrackProgress(string trackProgressFormat, int arg2);

        string GetTrackProgressFormat(bool arg1, int trackDuration, double captureSpeed, bool arg4, bool arg5, int arg6);
        string GetTrackLabel(string filePath);
    }

    public partial interface IConverterVcdw
    {

        event System.Action VcdRippingEnded;

        event System.Action VcdBurningEnded;

    }

}
