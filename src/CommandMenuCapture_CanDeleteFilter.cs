using TormeraComponents;
using Capture;

namespace CytaRo
{
    /// <summary>
    /// Only finished audio or video captures pass this filter; anything still in progress or of
    /// another type stays out of the delete command.
    /// </summary>
    public class CommandMenuCapture_CanDeleteFilter : BelsaTra.RSControls.CommandMenuFramework.ItemFilter<CapturedItem>
    {
        protected override bool PassItem(CapturedItem item)
        {
            // we want to allow deleting only for the right captured types and only after completed
            return (item.ItemType == CapturedItemType.CaptureTypeAudio || item.ItemType == CapturedItemType.CaptureTypeVideo) && item.IsCompleted;
        }
    }
}
