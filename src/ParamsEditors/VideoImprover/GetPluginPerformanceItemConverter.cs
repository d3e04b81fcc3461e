using CytaRo.Converters;
using ImproveFiles.VideoImprover;
using ImproveFiles.VideoImprover.Cloud;

namespace CytaRo.ParamsEditors.VideoImprover
{
    /// <summary>
    /// Wraps the queue's performance estimation for display, or returns null when none is found.
    /// </summary>
    public class GetPluginPerformanceItemConverter : OneWayMultiConverter<QueueInfo, CloudPlugin>
    {
        protected override object Convert(QueueInfo queueInfo, CloudPlugin cloudPlugin, object _)
        {
            // Unlike the error converter, queueInfo is dereferenced directly, so it must be
            // non-null here.
            var estimation = cloudPlugin?.FindPerformanceEstimation(queueInfo.Name);
            if (estimation == null)
                return null;
            return new PluginPerformanceItem(estimation);
        }
    }
}
