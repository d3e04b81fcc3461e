// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.Search.Model
{
    public partial interface ISearchPopup
    {
    }

    public partial class SearchEntryPoint
    {
        public static object Clipboard { get; set; }
    }

    public partial class SearchInfoHandler
    {

        public void HandleSearchInfo(string clipboardContent, bool isSupportedNow, object clipboard)
        {
        }
        public bool IsClipboardDataSupported(string clipboardContent, string recordingSourceKey, ManagedInterfaces.SourceKeyType video)
        {
            return default;
        }
    }
}
