/*
 * Provides a tagging sound recording session with fixed design values, built with a null argument
 * and showing as started, with the feature visible and a sample site note. SoundRecording always
 * returns the same nested stub, which reports itself as active and hooking with high-speed hooking
 * turned on. AskSetSessionTags always answers CANCEL, so no tags are set from here. The stub
 * cannot create recording streams.
 */
using Capture;
using System;

namespace CytaRo
{
    /// <summary>
    /// To use the WPF designer the constructor must have no parameters
    /// </summary>
    public class SoundRecordingWithTaggingAudioSession_Design : SoundRecordingWithTaggingAudioSession
    {
        /// <summary>
        /// One stub per session object, returned by every read of SoundRecording.
        /// </summary>
        private SoundRecordingBase_Design soundRecordingBase_Design = new SoundRecordingBase_Design();

        public SoundRecordingWithTaggingAudioSession_Design() : base(null)
        {
            IsStarted = true;
            IsFeatureVisible = true;
            SiteInfo = "Note from the server(if any)";
        }

        public override SoundRecordingBase SoundRecording
        {
            get { return soundRecordingBase_Design; }
        }

        public override PresetTagsResponse AskSetSessionTags()
        {
            return PresetTagsResponse.CANCEL;
        }

        private class SoundRecordingBase_Design : SoundRecordingBase
        {
            public SoundRecordingBase_Design() : base(null)
            {
                IsActive = true;
                IsHooking = true;
                IsHighSpeedHookingEnabled = true;
                CanHaveHighSpeedHooking = true;
                CanHaveOptimizationsForAudiobooks = true;
                IsOptimizedForAudiobooks = false;
            }

            /// <summary>
            /// Has only a getter, so its value can be assigned only in the constructor above.
            /// </summary>
            public override bool IsHooking
            {
                get;
            }

            public override bool IsHighSpeedHookingEnabled
            {
                get;
                set;
            }

            public override bool IsOptimizedForAudiobooks
            {
                get;
                set;
            }

            /// <summary>
            /// Any attempt to open a recording stream on the design stub throws
            /// NotSupportedException.
            /// </summary>
            protected override SoundRecordingStream CreateStream(int streamId)
            {
                throw new NotSupportedException();
            }
        }
    }
}
