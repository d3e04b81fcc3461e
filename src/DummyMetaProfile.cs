/*
 * Sample meta profile for design views: the constructor fills the name, descriptions, audio and
 * video profile names and icon name with fixed text, and its icon name maps to index 1 in the
 * meta-profile image converter.
 */
using System.Windows;
using System.Windows.Controls;

using EncodingProfiles;

namespace CytaRo
{
    /// <summary>
    /// Derived to allow design time support
    /// </summary>
    public class DummyMetaProfile : IMetaProfile
    {
        public DummyMetaProfile()
        {
            Name = "XVID";
            Description = "Universal, videos for Window Media Player";
            LongDescription = "Universal, videos for Window Media Player long description " +
                "long description long description long description";
            AudioProfileName = "MP3";
            VideoProfileName = "WMV";
            IconName = "universal_pc_video";
        }
    }
}
