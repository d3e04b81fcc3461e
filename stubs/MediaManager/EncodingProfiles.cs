// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace EncodingProfiles
{
    public partial class AudioEncodingProfileInfoManaged
    {

        public string ProfileName { get; set; }

        public EncodingProfiles.WMAInfo WMAInfo { get; set; }

        public bool IsVBR { get; set; }

        public BelsaTra.Utils.AudioChannelsType AudioChannelsType { get; set; }
        public BelsaTra.Utils.BitRateType AudioBitRateType { get; set; }
    }

    public partial interface ICategory
    {
        System.Collections.Generic.IList<EncodingProfiles.IProfile> Profiles { get; set; }
    }

    public partial interface IGroup
    {

        System.Collections.Generic.IList<EncodingProfiles.IProfile> Profiles { get; set; }

        System.Collections.Generic.IList<EncodingProfiles.ICategory> Categories { get; set; }
        string Description { get; set; }
    }

    public partial interface IProfile
    {

        global::IMetaProfile MetaProfile { get; set; }

        string Name { get; set; }
        string ProfileSummary { get; set; }

        string FriendlyName { get; set; }
    }

    public partial class VideoEncodingProfileInfoManaged
    {
        public string ProfileName { get; set; }

        public BelsaTra.Utils.AttributeSettings AudioChannelSettings { get; set; }

        public BelsaTra.Utils.AttributeSettings WMVAudioSettings { get; set; }

        public BelsaTra.Utils.AttributeSettings AudioBitRateSettings { get; set; }

        public BelsaTra.Utils.AttributeSettings GPUBitRateSettings { get; set; }

        public BelsaTra.Utils.AttributeSettings VideoBitRateSettings { get; set; }

        public BelsaTra.Utils.AttributeSettings FrameRateSettings { get; set; }

        public BelsaTra.Utils.AttributeSettings FrameSizeSettings { get; set; }
    }

    public partial class WMAInfo
    {
        public bool UseSameSettings { get; set; }
    }




}
