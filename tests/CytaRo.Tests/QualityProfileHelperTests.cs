/*
 * Tests the quality profile helper's decision on whether switching recording profiles needs a new
 * audio encoding profile, and its selection of a profile by name. SelectCurrent installs a fresh
 * encoding profiles model as the shared Instance, so every test sets its own current profile
 * before asking. NeedToChangeProfile takes the old and the new recording profile and returns a
 * pair of flags. Item1 is true when the profile must change. Item2 is true only in the
 * same-container keep-original case.
 */
using CytaRo.Common;
using TormeraComponents;
using Xunit;
using RecordingProfile = Capture.RecordingQualityProfile;
using Profile = ConversionSettings.Profile;

namespace CytaRo.Tests
{
    public class QualityProfileHelperTests
    {
        /// <summary>
        /// Builds an audio encoding profile; only the settings the helper compares are filled, and
        /// bit rate is left at its default unless a test sets it.
        /// </summary>
        private static Profile MakeProfile(string name, bool lossless, int sampleRate, string container, bool keepOriginal = false)
        {
            return new Profile
            {
                Name = name,
                EncodingProfileSettings = new EncodingProfileSettings
                {
                    IsLossless = lossless,
                    EncodingProfileSampleRate = sampleRate,
                    EncodingProfileContainerFormat = container,
                    IsKeepOriginal = keepOriginal
                }
            };
        }

        /// <summary>
        /// Recording profiles default to 44100 Hz, so only the sample rate a test cares about has
        /// to be given.
        /// </summary>
        private static RecordingProfile Recording(bool lossless, int sampleRate = 44100, string suggested = null)
        {
            return new RecordingProfile { IsLossless = lossless, SampleRate = sampleRate, SuggestedEncodingProfile = suggested };
        }

        /// <summary>
        /// The current profile is placed first in AllProfiles and selected, and the model is then
        /// made the process-wide Instance, replacing whatever an earlier test left there.
        /// </summary>
        private static void SelectCurrent(Profile current, params Profile[] others)
        {
            var model = new EncodingProfilesDataModel();
            model.Audio.AllProfiles.Add(current);
            model.Audio.AllProfiles.AddRange(others);
            model.Audio.SelectedProfile = current;
            EncodingProfilesDataModel.Instance = model;
        }

        [Fact]
        public void LosslessCurrentProfileChangesOnlyForAHigherLosslessSampleRate()
        {
            // The current profile is lossless at 48000 Hz, so only a lossless recording above that
            // rate can ask for a change.
            SelectCurrent(MakeProfile("flac", true, 48000, "FLAC"));

            // Lossy to lossless at 96000 exceeds the current 48000 and changes; at 44100 it does
            // not; lossless to lossy keeps the profile.
            Assert.Equal(System.Tuple.Create(true, false), QualityProfileHelper.NeedToChangeProfile(Recording(false), Recording(true, 96000)));
            Assert.Equal(System.Tuple.Create(false, false), QualityProfileHelper.NeedToChangeProfile(Recording(false), Recording(true, 44100)));
            Assert.Equal(System.Tuple.Create(false, false), QualityProfileHelper.NeedToChangeProfile(Recording(true), Recording(false, 96000)));
        }

        [Fact]
        public void LossyCurrentProfileFollowsTheRecordingKinds()
        {
            // The current profile is lossy MP3 at 44100 with keep-original set; "mp3 hq" shares
            // the MP3 container at 48000.
            SelectCurrent(MakeProfile("mp3", false, 44100, "MP3", keepOriginal: true), MakeProfile("mp3 hq", false, 48000, "MP3"));

            // lossless to lossless: the sample rate decides
            Assert.Equal(System.Tuple.Create(true, false), QualityProfileHelper.NeedToChangeProfile(Recording(true), Recording(true, 48000)));
            // 48000 is above the current profile's 44100 and changes it, while an equal 44100 does
            // not.
            Assert.Equal(System.Tuple.Create(false, false), QualityProfileHelper.NeedToChangeProfile(Recording(true), Recording(true, 44100)));
            // lossless to lossy keeps the profile, lossy to lossless always changes it
            Assert.Equal(System.Tuple.Create(false, false), QualityProfileHelper.NeedToChangeProfile(Recording(true), Recording(false)));
            Assert.Equal(System.Tuple.Create(true, false), QualityProfileHelper.NeedToChangeProfile(Recording(false), Recording(true)));
            // lossy to lossy: same container and keep-original keeps it; an unknown suggestion changes it
            Assert.Equal(System.Tuple.Create(false, true), QualityProfileHelper.NeedToChangeProfile(Recording(false), Recording(false, suggested: "mp3 hq")));
            // No profile is named "missing" in AllProfiles, so the suggestion cannot be matched
            // and a change is reported.
            Assert.Equal(System.Tuple.Create(true, false), QualityProfileHelper.NeedToChangeProfile(Recording(false), Recording(false, suggested: "missing")));
        }

        [Fact]
        public void LossyToLossyInTheSameContainerChangesOnlyForAHigherBitRate()
        {
            var current = MakeProfile("mp3", false, 44100, "MP3");
            // 192 is the threshold the recording's bit rate is compared against; this current
            // profile has no keep-original flag.
            current.EncodingProfileSettings.EncodingProfileBitRate = 192;
            SelectCurrent(current, MakeProfile("mp3 hq", false, 48000, "MP3"));

            // 320 is above the current 192 and changes the profile; 128 below it keeps the
            // profile.
            Assert.Equal(System.Tuple.Create(true, false), QualityProfileHelper.NeedToChangeProfile(Recording(false),
                new RecordingProfile { IsLossless = false, BitRate = 320, SuggestedEncodingProfile = "mp3 hq" }));
            Assert.Equal(System.Tuple.Create(false, false), QualityProfileHelper.NeedToChangeProfile(Recording(false),
                new RecordingProfile { IsLossless = false, BitRate = 128, SuggestedEncodingProfile = "mp3 hq" }));
        }

        [Fact]
        public void SetCorrectProfileSelectsTheNamedAudioProfile()
        {
            var hq = MakeProfile("mp3 hq", false, 48000, "MP3");
            SelectCurrent(MakeProfile("mp3", false, 44100, "MP3"), hq);

            // The name is looked up among AllProfiles; true is returned and the selected profile
            // becomes that very instance, not a copy.
            Assert.True(QualityProfileHelper.SetCorrectProfile("mp3 hq"));
            Assert.Same(hq, EncodingProfilesDataModel.Instance.Audio.SelectedProfile);
        }
    }
}
