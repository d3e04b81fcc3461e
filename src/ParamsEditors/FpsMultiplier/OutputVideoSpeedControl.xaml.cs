/*
 * Defines the output video speed user control and a converter that labels speed entries. The first
 * entry in the collection is labelled slow and the last is labelled fast. A speed of exactly 1 is
 * labelled original, and every other entry gets no label.
 */
using ImproveFiles.MultiplyFps;
using BelsaTra.RSControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using BelsaTra.Utils;
using CytaRo.Converters;

namespace CytaRo.ParamsEditors.FpsMultiplier
{
    /// <summary>
    /// Interaction logic for OutputVideoSpeedControl.xaml
    /// </summary>
    public partial class OutputVideoSpeedControl : UserControl {

        public OutputVideoSpeedControl() {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Receives two bound values: the full speed collection and the entry being labelled.
    /// </summary>
    public class GetOutputVideoSpeedLabelConverter : Converters.OneWayMultiConverter<VideoSpeedInfoCollection, VideoSpeed> {

        protected override object Convert(VideoSpeedInfoCollection videoSpeeds, VideoSpeed videoSpeed, object parameter) {
            string labelResourceName;
            // The tests run in order. If the collection has a single entry, or if speed 1 is the
            // first or last entry, the slow or fast label wins over original. The ends are matched
            // with VideoSpeed's == operator.
            if (videoSpeed == videoSpeeds.FirstOrDefault()) {
                labelResourceName = "MultiplyVideoFPS_OutputVideoSpeed_Range_Slow_Text";
            } else if(videoSpeed == videoSpeeds.LastOrDefault()) {
                labelResourceName = "MultiplyVideoFPS_OutputVideoSpeed_Range_Fast_Text";
            } else if (videoSpeed.Speed == 1) {
                labelResourceName = "MultiplyVideoFPS_OutputVideoSpeed_Range_Origin_Text";
            } else {
                // Null leaves middle entries unlabelled.
                return null;
            }

            return GUIUtils.GetStringResource(labelResourceName);

        }
    }
}
