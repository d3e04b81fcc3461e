/*
 * Joins a queue and a cloud plugin from a multi-binding into a PluginPerformanceItem built from
 * the plugin's estimation for that queue's name. It yields null when the plugin or its estimation
 * is missing.
 */
using CytaRo.Converters;
using ImproveFiles.VideoImprover;
using ImproveFiles.VideoImprover.Cloud;

namespace CytaRo.ParamsEditors.VideoImprover
{
    public class GetPluginPerformanceItemConverter : OneWayMultiConverter<QueueInfo, CloudPlugin>
    {
        protected override object Convert(QueueInfo queueInfo, CloudPlugin cloudPlugin, object _)
        {
            // As in the error converter, a null queueInfo yields no estimation.
            if (queueInfo == null)
                return null;
            // A null plugin short-circuits to a null estimation, so the check below covers it too.
            var estimation = cloudPlugin?.FindPerformanceEstimation(queueInfo.Name);
            if (estimation == null)
                return null;
            return new PluginPerformanceItem(estimation);
        }
    }
}
