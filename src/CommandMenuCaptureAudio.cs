namespace CytaRo
{
    using Capture;
    using BelsaTra.RSControls.CommandMenuFramework;

    /// <summary>
    /// Command menu of the captured audio lists: it acts on the capture data model and the play
    /// list of the list it belongs to.
    /// </summary>
    public class CommandMenuCaptureAudio : CommandMenu
    {
        public ICaptureDataModel CaptureDataModel { get; set; }

        public CommonPlayListImpl PlayList { get; set; }
    }
}
