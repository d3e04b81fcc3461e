/*
 * Maps a queue and a cloud plugin to Visible only when the plugin's estimation for that queue's
 * name has an error set; every other case gives Collapsed.
 */
using CytaRo.Converters;
using ImproveFiles.VideoImprover;
using ImproveFiles.VideoImprover.Cloud;

namespace CytaRo.ParamsEditors.VideoImprover
{
    public class GetQueueErrorVisibilityConverter : OneWayMultiConverter<QueueInfo, CloudPlugin>
    {
        protected override object Convert(QueueInfo queueInfo, CloudPlugin cloudPlugin, object _)
        {
            // Unlike the item converter, a null queueInfo still reaches the lookup, which is
            // passed a null name.
            var estimation = cloudPlugin?.FindPerformanceEstimation(queueInfo?.Name);
            return estimation?.error != null ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }
}
