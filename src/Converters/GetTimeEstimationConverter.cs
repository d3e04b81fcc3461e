/*
 * Picks the first time estimation whose Plugin is the bound plugin, or null when none matches, so
 * each plugin row shows its own estimate.
 */
using ImproveFiles.AI;
using ImproveFiles.VideoImprover;
using System.Linq;

namespace CytaRo.Converters
{
    public class GetTimeEstimationConverter : OneWayMultiConverter<TimeEstimationCollection, PluginVm>
    {
        protected override object Convert(TimeEstimationCollection timeEstimations, PluginVm plugin, object _)
        {
            return timeEstimations.FirstOrDefault(x => x.Plugin == plugin);
        }
    }
}
