// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.ViewModel
{
    public partial class SubtitlesEditorVm
    {
        public static log4net.ILog Logger { get; } = log4net.LogManager.GetLogger(typeof(SubtitlesEditorVm));

        public partial class SubtitleFileWrapper
        {
            public global::MediaManager.SubtitleFile SubtitleFile { get; set; }
        }
    }
}
