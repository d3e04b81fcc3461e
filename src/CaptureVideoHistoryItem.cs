using ActivityFlow.Constants;
using ActivityFlow.Models;
using TormeraComponents.ViewHistory;
using TormeraComponents.ViewHistory.DTO;
using ManagedInterfaces;

namespace CytaRo
{
  /// <summary>
  /// Represents the CaptureVideo view in the history
  /// </summary>
  public class CaptureVideoHistoryItem : HistoryItem
  {
    /// <summary>
    /// Creates an new instance of the CaptureVideoHistoryItem class.
    /// </summary>
    /// <param name="tab"></param>
    public CaptureVideoHistoryItem(TormeraTabViews tab) : base(tab)
    {
    }

    /// <summary>
    /// Returns if the HistoryItem is pinnable.
    /// </summary>
    public override bool IsPinnable => true;

    /// <summary>
    /// Returns an ActivityModel for logging.
    /// </summary>
    /// <returns></returns>
    public override ActivityModel GetActivityModel()
    {
      // Any tab other than VideoCapture is logged as vinyl capture.
      return new ActivityModel()
      {
        ActionType = ActionTypes.ViewTab,
        Region = Tab == TormeraTabViews.VideoCapture ? Regions.TabVideoCapture : Regions.TabVinylCapture,
        Subregion = null
      };
    }

    /// <summary>
    /// Returns a CaptureVideoHistoryItemDto instance.
    /// </summary>
    /// <returns></returns>
    protected override HistoryItemDto ToDto()
    {
      // Only the tab is saved, so this entry has no other state to restore.
      return new CaptureVideoHistoryItemDto
      {
        Tab = Tab
      };
    }

    /// <summary>
    /// Indicates if the supplied HistoryItem is the same item.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public override bool IsSameHistoryItem(HistoryItem other)
    {
      // Equality rests on the tab alone. Every visit to the same capture tab counts as the same
      // entry.
      var captureAudioHistoryItem = other as CaptureVideoHistoryItem;

      return
        captureAudioHistoryItem != null &&
        captureAudioHistoryItem.Tab == Tab;
    }
  }
}
