// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace EncodingProfilesDataModel
{
    public partial class ProfileTypeDm
    {

        public System.Collections.Generic.IList<BelsaTra.Utils.Group> Groups { get; set; }

        public global::EncodingProfilesDataModel.SimpleProfiles SimpleProfiles { get; set; }

        public object SelectedProfile { get; set; }
        public event System.Action<object> selectionChanged;

        public bool CanSelectProfile(object arg1)
        {
            return default;
        }
    }

    public partial class Instance
    {

        public static global::EncodingProfilesDataModel.AllProfiles GetAllProfiles(bool isAudio)
        {
            return default;
        }

        public static bool EnableConvertVideo { get; set; }

        public static object CurrentVideoProfileExtension { get; set; }

        public static void SetRedefinedAudioProfileForSource(string arg1, string calculatedProfileDescription)
        {
        }

        public static global::EncodingProfilesDataModel.AudioHq AudioHq { get; set; }

        public object this[string profileName]
        {
            get { return default; }
            set { }
        }

        public static global::EncodingProfilesDataModel.Audio Audio { get; set; }

        public static bool Capture_VideoAsAudio { get; set; }

        public static global::EncodingProfilesDataModel.ConversionSettingsInfo ConversionSettings { get; set; }

        public static global::EncodingProfilesDataModel.VideoInfo2 Video { get; set; }

        public static event System.Action<object> OnEncodingProfileSelectionChanged;
        public static void DeleteTemporaryProfiles()
        {
        }
    }

    public partial class SimpleProfiles
    {
    }


    public partial class AllProfiles
    {
        public global::EncodingProfilesDataModel.FirstOrDefaultInfo6 FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }
    }

    public partial class Audio
    {
        public global::EncodingProfilesDataModel.SelectedProfile SelectedProfile { get; set; }
    }

    public partial class AudioHq
    {
        public global::EncodingProfilesDataModel.SelectedProfile SelectedProfile { get; set; }
    }

    public partial class ConversionSettingsInfo
    {
        public global::EncodingProfilesDataModel.VideoProfile VideoProfile { get; set; }
    }

    public partial class VideoInfo2
    {

        public global::EncodingProfilesDataModel.RecentProfilesInCurrentSession RecentProfilesInCurrentSession { get; set; }
        public global::EncodingProfilesDataModel.SelectedProfile SelectedProfile { get; set; }
    }


    public partial class FirstOrDefaultInfo6
    {
        public bool IsReadOnly { get; set; }
    }

    public partial class RecentProfilesInCurrentSession
    {
        public int Count { get; set; }
    }

    public partial class SelectedProfile
    {

        public global::EncodingProfilesDataModel.EncodingProfileSettingsInfo2 EncodingProfileSettings { get; set; }

        public bool IsGpuEncodingSupported { get; set; }
        public object Name { get; set; }
    }

    public partial class VideoProfile
    {
        public object FileExtension { get; set; }
    }


    public partial class EncodingProfileSettingsInfo2
    {

        public int EncodingProfileBitRate { get; set; }

        public bool IsKeepOriginal { get; set; }

        public global::EncodingProfilesDataModel.EncodingProfileContainerFormat EncodingProfileContainerFormat { get; set; }

        public int EncodingProfileSampleRate { get; set; }
        public bool IsLossless { get; set; }
    }


    public partial class EncodingProfileContainerFormat
    {
    }

}
