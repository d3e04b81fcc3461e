/*
 * Holds two settings for video capture advertisements, defaulting to a maximum duration of 35 and
 * to avoiding their automatic recording.
 */
namespace CytaRo
{
    public class CaptureVideoSettingsViewModel
    {
        public CaptureVideoSettingsViewModel()
        {
            VideoCaptureAdvertisementMaxDuration = 35;
            AvoidAutoRecordVideoCaptureAdvertisements = true;
        }

        public int VideoCaptureAdvertisementMaxDuration { get; set; }

        public bool AvoidAutoRecordVideoCaptureAdvertisements { get; set; }
    }
}
