using ActivityFlow.Constants;
using ActivityFlow.Models;
using TormeraComponents.ViewHistory;
using TormeraComponents.ViewHistory.DTO;
using ManagedInterfaces;

namespace CytaRo
{
  /// <summary>
  /// Represents the CaptureAudio view in the history
  /// </summary>
  public class CaptureAudioHistoryItem : HistoryItem
  {
    /// <summary>
    /// Creates an new instance of the CaptureAudioHistoryItem class.
    /// </summary>
    /// <param name="tab"></param>
    /// <param name="isQueuedItem"></param>
    /// <param name="showItemsInTableView"></param>
    public CaptureAudioHistoryItem(TormeraTabViews tab, bool isQueuedItem, bool showItemsInTableView) : base(tab)
    {
      // Both flags take part in IsSameHistoryItem and are saved in the DTO. Any new state must be
      // added to both, or restored entries will differ.
      IsQueuedItem = isQueuedItem;
      ShowItemsInTableView = showItemsInTableView;
    }

    /// <summary>
    /// Returns if the HistoryItem is pinnable.
    /// </summary>
    public override bool IsPinnable => true;

    /// <summary>
    /// Returns if the queued item is selected.
    /// </summary>
    public bool IsQueuedItem { get; }

    /// <summary>
    /// Returns if the table view is selected.
    /// </summary>
    public bool ShowItemsInTableView { get; }

    /// <summary>
    /// Returns an ActivityModel for logging.
    /// </summary>
    /// <returns></returns>
    public override ActivityModel GetActivityModel()
    {
      // Logged under the audio capture region whatever the tab is. Subregion stays null.
      return new ActivityModel()
      {
        ActionType = ActionTypes.ViewTab,
        Region = Regions.TabAudioCapture,
        Subregion = null
      };
    }

    /// <summary>
    /// Returns a CaptureAudioHistoryItemDto instance.
    /// </summary>
    /// <returns></returns>
    protected override HistoryItemDto ToDto()
    {
      return new CaptureAudioHistoryItemDto
      {
        Tab = Tab,
        IsQueuedItem = IsQueuedItem,
        ShowItemsInTableView = ShowItemsInTableView,
      };
    }

    /// <summary>
    /// Indicates if the supplied HistoryItem is the same item.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public override bool IsSameHistoryItem(HistoryItem other)
    {
      // Same type, same tab and both flags equal. Entries that differ only in view mode are
      // distinct.
      var captureAudioHistoryItem = other as CaptureAudioHistoryItem;

      return
        captureAudioHistoryItem != null &&
        captureAudioHistoryItem.Tab == Tab &&
        captureAudioHistoryItem.IsQueuedItem == IsQueuedItem &&
        captureAudioHistoryItem.ShowItemsInTableView == ShowItemsInTableView;
    }
  }
}
