// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.ViewModel.SubtitlesEditorVm
{
    public partial class SubtitleFileWrapper
    {
        public object SubtitleFile { get; set; }
    }
}
