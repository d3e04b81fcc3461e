/*
 * Binds a playlist to a ListBox or a WPFTreeViewMultiSelect, so that the control's selection,
 * double-click and mouse-down events drive the playlist's selection and playback. A selection
 * change restarts a 300 ms timer, and onSelectionChanged runs only when that timer ticks.
 * getSelectedObject turns the current selection into one display object, whether one item or
 * several are selected. The static helpers play the first playable item once the list has produced
 * it, and select a list entry before playing it. Unload removes the control event handlers that
 * InitPlayList attached.
 */
using TormeraComponents;
using SolneTor;
using GlobalPlayer;
using MediaManager.ItemDisplay;
using MediaManager.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BelsaTra.RSControls;
using BelsaTra.Utils;


namespace CytaRo
{
  public abstract class PlayListForListBoxOrTreeView : CommonPlayListImpl
  {
    /// <summary>
    /// Uses an empty name, an empty summary key and the player's static Instance.
    /// </summary>
    public PlayListForListBoxOrTreeView(ItemsControl selector) : this("", "", selector, (ICustomLivePlayer) global::MediaManager.Player.CustomLivePlayer.Instance)
    {
    }

    private string multiSelectionSummaryTextKey;
    protected ItemsControl itemsControl;

    /// <summary>
    /// Works as a debounce: each selection change stops and restarts it, so a burst of changes
    /// within 300 ms ends in a single onSelectionChanged call.
    /// </summary>
    private DispatcherTimer listboxSelectionChange_timer = new DispatcherTimer();

    public PlayListForListBoxOrTreeView(string name, string multiSelectionSummaryTextKey, ItemsControl itemsControl, ICustomLivePlayer customLivePlayer = null) : base(name)
    {
      // A null player argument falls back to the shared Instance.
      this.customLivePlayer = customLivePlayer ?? global::MediaManager.Player.CustomLivePlayer.Instance;
      this.multiSelectionSummaryTextKey = multiSelectionSummaryTextKey;
      InitPlayList(itemsControl);
    }

    /// <summary>
    /// A control of neither supported type yields a new empty list, so callers can read Count
    /// without a null check.
    /// </summary>
    public virtual IList SelectedItems => (itemsControl as ListBox)?.SelectedItems ?? (itemsControl as WPFTreeViewMultiSelect)?.SelectedItems ?? new ArrayList();

    private void InitPlayList(ItemsControl itemsControl)
    {
      this.itemsControl = itemsControl;
      // Only these two control types have their SelectionChanged handled here; any ItemsControl
      // still gets the mouse handlers.
      if (itemsControl is ListBox listBox)
      {
        listBox.SelectionChanged += ItemsControl_SelectionChanged;
      }
      else if (itemsControl is WPFTreeViewMultiSelect treeView)
      {
        treeView.SelectionChanged += ItemsControl_SelectionChanged;
      }
      itemsControl.MouseDoubleClick += ItemsControl_MouseDoubleClick;
      itemsControl.PreviewMouseDown += ItemsControl_PreviewMouseDown;
      // Only the interval and the handler are set here; the timer is started by
      // ItemsControl_SelectionChanged.
      this.listboxSelectionChange_timer.Interval = TimeSpan.FromMilliseconds(300);
      this.listboxSelectionChange_timer.Tick += listboxSelectionChangeTimer_Tick;
    }

    protected override void Unload()
    {
      if (itemsControl is ListBox listBox)
      {
        listBox.SelectionChanged -= ItemsControl_SelectionChanged;
      }
      else if (itemsControl is WPFTreeViewMultiSelect treeView)
      {
        treeView.SelectionChanged -= ItemsControl_SelectionChanged;
      }
      itemsControl.MouseDoubleClick -= ItemsControl_MouseDoubleClick;
      itemsControl.PreviewMouseDown -= ItemsControl_PreviewMouseDown;
    }

    private void ItemsControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      // When changeDisplayList returns true for this playlist, the selection update is queued at
      // Background priority, so it runs after the pending mouse input has been processed.
      if (ItemDisplayAndPlayerBusinessLogic.changeDisplayList(this))
      {
        Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action((() => this.onSelectionChanged())));
      }
    }

    private void listboxSelectionChangeTimer_Tick(object sender, EventArgs e)
    {
      // Stopping first makes each debounce period produce exactly one tick.
      this.listboxSelectionChange_timer.Stop();
      this.onSelectionChanged();
    }

    private void ItemsControl_SelectionChanged(object sender, EventArgs e)
    {
      // The flag suppresses one change event only, because it is reset to false after every event,
      // whether that event was suppressed or not.
      if (!this.DontSendSelectionChange)
      {
        this.listboxSelectionChange_timer.Stop();
        this.listboxSelectionChange_timer.Start();
      }
      this.DontSendSelectionChange = false;
    }

    public bool dontUseMultiSelectionItemDisplayData;

    protected override ItemDisplayData getSelectedObject()
    {
      IList selectedItems = SelectedItems;
      if (1 < selectedItems.Count)
      {
        // Removes duplicate providers, converts each one and drops those that convert to null. For
        // example, three selected items where one converts to null leave two entries; two items
        // where one converts to null leave one.
        var dict = selectedItems.OfType<IItemDisplayDataProvider>().Distinct().ToDictionary((i => i), i => convertToItemDisplayData(i)).Where(p => p.Value != null).ToDictionary(p => p.Key, p => p.Value);
        // When the flag is set or at most one entry is left, the first value is returned, or null
        // when none converted.
        if (dontUseMultiSelectionItemDisplayData || dict.Count <= 1)
          return dict.FirstOrDefault().Value;
        // Each key that is a PlayableItem is attached to its own display data before the combined
        // object is built.
        foreach (var p in dict.Where(p => p.Key is PlayableItem))
          p.Value.setAttachedTabPlayingItem(p.Key as PlayableItem);

        // If every entry is MoItemDisplayData, their files are merged into one media object;
        // otherwise a generic multi-selection object is built with the summary text key.
        if (dict.Values.All(v => v is MoItemDisplayData))
          return new MultiMediaItemDisplayData(dict.Values.OfType<MoItemDisplayData>().SelectMany(m => m.Files).OfType<MediaFileVm>().ToList());

        return new MultiSelectionItemDisplayData(dict.Values.ToList(), multiSelectionSummaryTextKey);
      }
      // With one item, the conversion result is returned as it is. With no selection, the method
      // returns null.
      if (1 == selectedItems.Count)
        return convertToItemDisplayData(selectedItems[0]);
      return null;
    }

    /// <summary>
    /// Time of the last handled double click; double clicks following within 0.4 seconds are ignored.
    /// </summary>
    private static DateTime lastTimeDoubleClick = DateTime.MinValue;

    private void ItemsControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // The field is static, so a double click in any list of this kind blocks double clicks in
      // every other such list for 0.4 seconds.
      if ((DateTime.Now - lastTimeDoubleClick).TotalSeconds < 0.4)
      {
        return;
      }
      lastTimeDoubleClick = DateTime.Now;

      Trace.WriteLine("=====listBox_MouseDoubleClick====");
      togglePlayStopCurrentSelection();
      // Marking the event handled stops it from being processed further along its route.
      e.Handled = true;
    }

    /// <summary>
    /// Tries at once; if nothing is playable yet, retries after every container-generator status
    /// change until timeout milliseconds have passed, then unsubscribes.
    /// </summary>
    public static void PlayFirstItemWhenAvailable(ItemsControl itemsControl, int timeout)
    {
      if (itemsControl == null)
        return;

      if (tryPlayFirstItem())
        return;

      itemsControl.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
      Task.Run(async () =>
      {
        await Task.Delay(timeout);
        itemsControl.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
      });

      void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
      {
        // We may reach here within the GenerateStatus so we are not sure if the function will work         
        // We use delay to wait for GenerateStatus to complete
        global::TormeraComponents.Utils.DelayHelper.Delay(100, () => tryPlayFirstItem());
      }

      bool tryPlayFirstItem()
      {
        // Picks the first provider whose display item can start play; a null display item counts
        // as not playable.
        if (itemsControl.Items.OfType<IItemDisplayDataProvider>().FirstOrDefault(i => ((PlayableItem)i.getDisplayItem())?.CanStartPlay ?? false) is IItemDisplayDataProvider item)
        {
          // Detaches only on success, so a failed try leaves the retries running until the timeout.
          itemsControl.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
          // The container is null if it has not been generated yet; SelectItem then returns false
          // and selects nothing.
          var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem;

          PlayItem(CommonPlayListImpl.GetPlayList(itemsControl), container, item.getDisplayItem());
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Play the item, make it selected if it is not.
    /// </summary>
    public static async void PlayItem(PlayList playList, ListBoxItem listBoxItem, ItemDisplayData itemToPlay)
    {
      try
      {
        // A null playlist falls back to the global current playlist.
        playList = playList ?? GlobalPlayerControlsDataModel.Instance.CurrentPlayList;
        // Server lists start playback first and select afterwards. Other lists select first and,
        // when the selection actually changed, wait 200 ms before playing.
        if (playList.IsTormeraServerList)
        {
          playList.setDisplayItemAndPlay(itemToPlay);
          SelectItem(listBoxItem, playList);
          return;
        }
        if (SelectItem(listBoxItem, playList))
        {
          await Task.Delay(200);
        }
        playList.setDisplayItemAndPlay(itemToPlay);
      }
      catch (Exception exception)
      {
        // The method is async void, so exceptions are caught and logged here; none can reach the
        // caller.
        BelsaTra.Utils.Logger.Instance().WriteLog(LogLevels.ERROR, "Exception in PlayListForListBoxOrTreeView.PlayItem " + exception.Message);
      }
    }

    /// <summary>
    /// Select the listBoxItem. 
    /// Return true if it changes the selected one, otherwise return false.
    /// </summary>
    public static bool SelectItem(ListBoxItem listBoxItem, PlayList playList = null)
    {
      if (listBoxItem == null)
        return false;

      // The owning ListBox is found by walking up the visual tree from the item.
      var listBox = listBoxItem.FindAncestor<ListBox>();
      playList = playList ?? CommonPlayListImpl.GetPlayList(listBox);
      var rv = false;
      // An item that is already selected leaves the selection as it is and gives false, but
      // onSelectionChanged is still called.
      if (!listBoxItem.IsSelected)
      {
        // A WPF ListBox has no selection mode without selection, so the item is always selected.
        listBox.SelectedItems.Clear();
        // Clearing first makes this item the only one selected.
        listBoxItem.IsSelected = true;
        rv = true;
      }

      (playList as CommonPlayListImpl)?.onSelectionChanged();
      return rv;
    }


  }
}
