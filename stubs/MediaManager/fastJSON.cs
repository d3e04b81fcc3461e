// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace fastJSON
{
    public partial class JSON
    {
        public static fastJSON.JSON Instance { get; set; } = new fastJSON.JSON();

        public string ToJSON(TormeraComponents.VideoRecordingWithTaggingSettings settings)
        {
            return default;
        }

        public TormeraComponents.VideoRecordingWithTaggingSettings ToObject<T1>(string videoRecordingWithTaggingSettings)
        {
            return default;
        }
    }
}
