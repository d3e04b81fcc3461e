/*
 * Offers a fixed list of six frame rates and keeps the selected index in step with
 * CaptureConfig.Instance.VideoFPS. It also exposes the autodetect flag stored in
 * CaptureBackendConfig. The constructor builds the list, then selects the entry equal to the
 * configured rate. Later index changes write the chosen rate back to config and call Notify for
 * the affected properties.
 */
using System.Collections.Generic;
using ManagedConfig;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Video.ViewModel
{
    public class VideoFPSViewModel : BindableObject
    {
        private const double IDS_23_98_FPS = 23.98;
        private const double IDS_25_FPS = 25.00;
        private const double IDS_24_FPS = 24;
        private const double IDS_29_97_FPS = 29.97;
        private const double IDS_50_FPS = 50.00;
        private const double IDS_60_FPS = 60.00;

        public List<VideoFPSModel> FrameRates { get; private set; }
        public int selectedIndex = -1;

        /// <summary>
        /// The setter writes the matching rate to config before notifying. It calls Notify even
        /// when the index is unchanged.
        /// </summary>
        public int SelectedIndex
        {
            set
            {
                selectedIndex = value;
                SetFrameRateByIndex(selectedIndex);
                Notify("SelectedIndex");
            }
            get
            {
                return selectedIndex;
            }

        }
        public double SelectedFrameRateValue
        {
            get
            {
                return CaptureConfig.Instance.VideoFPS;
            }
        }
        public bool IsAutodetectFps
        {
            get
            {
                return CaptureBackendConfig.Instance.VideoHookingAutodetectFPS;
            }
            set
            {
                CaptureBackendConfig.Instance.VideoHookingAutodetectFPS = value;
                Notify("IsAutodetectFps");
            }
        }

        public VideoFPSViewModel()
        {
            FrameRates = new List<VideoFPSModel>();
            FrameRates.Add(new VideoFPSModel(IDS_23_98_FPS));
            FrameRates.Add(new VideoFPSModel(IDS_24_FPS));
            FrameRates.Add(new VideoFPSModel(IDS_25_FPS));
            FrameRates.Add(new VideoFPSModel(IDS_29_97_FPS));
            FrameRates.Add(new VideoFPSModel(IDS_50_FPS));
            FrameRates.Add(new VideoFPSModel(IDS_60_FPS));

            SetInitFrameRate();
        }

        /// <summary>
        /// Uses exact double equality. A stored 25 selects index 2, while 23.976 matches nothing
        /// and the index stays -1. Because a matched rate already equals config, the resulting
        /// SetFrameRateByIndex call writes nothing.
        /// </summary>
        private void SetInitFrameRate()
        {
            for (int i = 0; i < FrameRates.Count; i++)
            {
                if (FrameRates[i].FrameRate == CaptureConfig.Instance.VideoFPS)
                {
                    SelectedIndex = i;
                }
            }
        }

        private void SetFrameRateByIndex(int index)
        {
            // Skips both the config write and the SelectedFrameRateValue notification when config
            // already holds this rate.
            if (CaptureConfig.Instance.VideoFPS != FrameRates[index].FrameRate)
            {
                CaptureConfig.Instance.VideoFPS = FrameRates[index].FrameRate;
                Notify("SelectedFrameRateValue");
            }
        }
    }
    public class VideoFPSModel
    {
        public double FrameRate { get; private set; }
        public VideoFPSModel(double frameRate)
        {
            this.FrameRate = frameRate;
        }
    }
}
