///////////////////////////////////////////////////////////////////////////////

using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Collections;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SolneTor;
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using TormeraComponents.Favorites;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using ManagedInterfaces;

///////////////////////////////////////////////////////////////////////////////
namespace CytaRo
{
  ///////////////////////////////////////////////////////////////////////////////
  public class RTLeftListItemStyleSelector : StyleSelector
  {
    ///////////////////////////////////////////////////////////////////////////////
    public Style NormalItemStyle { get; set; }
    ///////////////////////////////////////////////////////////////////////////////
    public Style HeaderItemStyle { get; set; }
    ///////////////////////////////////////////////////////////////////////////////
    public override Style SelectStyle(object item, DependencyObject container)
    {
      // Subgenre rows get the header style; every other item, null included, gets the normal
      // style.
      if (item is RTListLeftSideSubGenre) return HeaderItemStyle;
      else return NormalItemStyle;
    }
    ///////////////////////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////////////////////
  public class RTLeftListItemDataTemplateSelector : DataTemplateSelector
  {
    ///////////////////////////////////////////////////////////////////////////////
    public DataTemplate NormalItem { get; set; }
    ///////////////////////////////////////////////////////////////////////////////
    public DataTemplate FavlistItem { get; set; }
    ///////////////////////////////////////////////////////////////////////////////
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      // A non-RTListLeftSideOwnItem or null item gives null here, the comparison below is then
      // false, and NormalItem is used.
      RTListLeftSideOwnItem listItem = item as RTListLeftSideOwnItem;
      // String.Equals is an ordinal, case-sensitive comparison, so only the exact class name
      // selects the favorites-list template.
      if (String.Equals(listItem?.JDataClassName, "jData.broadcast.FavList"))
        return FavlistItem;
      else
        return NormalItem;
    }
    ///////////////////////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////////////////////
  public class SetCurrentStyleVisibilityConverter : IValueConverter
  {
    ///////////////////////////////////////////////////////////////////////////////
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      RTListLeftSideOwnItem item = value as RTListLeftSideOwnItem;
      // The favorite entry is looked up by the row's display name.
      FavoriteListItem favItem = RadioStationListUserControl.GetFavoriteListItem(item?.Name);
      // Comparing with true folds a missing entry or a null IsActive into "not active". Example:
      // no matching favorite makes favItem null, so the expression is false and the marker stays
      // Visible. Only an active favorite hides it.
      return (favItem?.IsActive == true ? Visibility.Collapsed : Visibility.Visible);
    }
    ///////////////////////////////////////////////////////////////////////////////
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // One-way binding only; a two-way binding through this converter throws.
      throw new NotSupportedException();
    }
    ///////////////////////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////////////////////
  public partial class RadioStationsListBox : UserControl, LivingItemIndexHelper, INavigateToSingleStationInterface
  {
    ///////////////////////////////////////////////////////////////////////////////
    private RTListItem _hitItem = null;
    ///////////////////////////////////////////////////////////////////////////////
    internal PlayListForListBoxImpl playList = null;
    ///////////////////////////////////////////////////////////////////////////////
    public static readonly RoutedEvent ListBoxPreviewMouseDownEvent = EventManager.RegisterRoutedEvent("ListBoxPreviewMouseDownEvent", RoutingStrategy.Tunnel, typeof(MouseButtonEventHandler), typeof(RadioStationsListBox));
    /// <summary>
    /// Direct routing means only handlers attached to this control receive the re-raised selection
    /// event; it neither tunnels nor bubbles.
    /// </summary>
    public static readonly RoutedEvent ListBoxSelectionChangedEvent = EventManager.RegisterRoutedEvent("ListBoxSelectionChangedEvent", RoutingStrategy.Direct, typeof(SelectionChangedEventHandler), typeof(RadioStationsListBox));
    public static readonly DependencyProperty ListDataContextProperty = DependencyProperty.Register("ListDataContext", typeof(Object), typeof(RadioStationsListBox));
    /// <summary>
    /// Defaults to None, and OnScrollBehaviorPropertyChanged copies every new value onto the inner
    /// listResults.
    /// </summary>
    public static readonly DependencyProperty ScrollBeahviorProperty = DependencyProperty.Register("ScrollBehavior", typeof(ListBoxBehaviors.Autoscroll), typeof(RadioStationsListBox), new UIPropertyMetadata(ListBoxBehaviors.Autoscroll.None, OnScrollBehaviorPropertyChanged));

    ///////////////////////////////////////////////////////////////////////////////
    private static ImageList SolneTorImageList
    {
      // Resolved on every access, so each icon lookup goes through the resource system; the cast
      // yields null if the resource is not an ImageList.
      get { return GUIUtils.GetResource("solneTorImageList", null) as ImageList; }
    }

    ///////////////////////////////////////////////////////////////////////////////
    private DragDropManager.ListViewDragDropManager<RTListItem> dragManager_MainList = null;
    /// <summary>
    /// Stays null until setRTBussinesLogic runs. The drag/drop, selection and command handlers
    /// dereference it, so that call must come before user interaction.
    /// </summary>
    private RTBusinessLogic bussinesLogic = null;
    /// <summary>
    /// Taken from the business logic's data model in setRTBussinesLogic; used to decide how
    /// selection reacts to container changes.
    /// </summary>
    private RTListDataContext rtListDataContext = null;

    ///////////////////////////////////////////////////////////////////////////////
    public RadioStationsListBox()
    {
      // The nested trace scopes time the XAML load. listResults exists only after
      // InitializeComponent, so every subscription below must follow it.
      using (var scope = new ScopedTraceNETSafe("RadioStationsListBox.InitializeComponent", this))
      {
        using (var scope2 = new ScopedTraceNETSafe("InitializeComponent", this))
        {
          InitializeComponent();
        }
      }
      listResults.ItemContainerGenerator.ItemsChanged += OnListRadioItems_ItemContainerGenerator_ItemsChanged;
      listResults.SelectionChanged += OnSelectionChanged;
      // The drag manager works on the inner list with the "data" format key; its three callbacks
      // route every drag decision to the business logic.
      this.dragManager_MainList = new DragDropManager.ListViewDragDropManager<RTListItem>(this.listResults, "data");
      this.dragManager_MainList.OnDrop += new DragDropManager.ListViewDragDropManager<RTListItem>.OnDropEvent(this.mainList_OnDrop);
      this.dragManager_MainList.IsSelectedItemDraggable += new DragDropManager.ListViewDragDropManager<RTListItem>.SelectedItemDraggable(this.mainList_IsSelectedItemDraggable);
      this.dragManager_MainList.GetDragTarget += new DragDropManager.ListViewDragDropManager<RTListItem>.GetDragTarget_event(this.mainList_GetDragTraget);

      // The playlist wraps the same list, but its living-item setter and index helper are supplied
      // later in setRTBussinesLogic.
      playList = new PlayListForListBoxImpl("RADIO", "MultiSelectionItemDisplayData_Summary_Radio", this.listResults, null);
      playList.IsTormeraServerList = true;
    }

    ///////////////////////////////////////////////////////////////////////////////
    public void NavigateToSingleStation_and_StartPlaying(RTListServerItem serverItem) => NavigateToSingleStation_and_StartPlaying(bussinesLogic, playList, serverItem);
    /// <summary>
    /// Static so callers holding their own logic and playlist can reuse it. The business logic
    /// first navigates and starts playback. Only when it returns radio display data is the stream
    /// item also sent through the newer navigation API.
    /// </summary>
    public static void NavigateToSingleStation_and_StartPlaying(RTBusinessLogic bussinesLogic, PlayListForListBoxImpl playList, RTListServerItem serverItem)
    {
      var disData = bussinesLogic.navigateToSingleStation_and_StartPlaying((RTListItem)serverItem, playList);
      if (disData is Radio_LivingItemDisplayData rdisData)
      {
        bussinesLogic.NewApiNavigate2SingleStation(rdisData.RadioStreamItem);
      }
    }
    ///////////////////////////////////////////////////////////////////////////////
    private void mainList_OnDrop(DragDropManager.DropInfo dropInfo)
    {
      // A drop back onto the drag origin changes nothing, so it returns before any index
      // translation.
      if (dropInfo.DragInfo.Index == dropInfo.InsertIndex)
      {
        return;
      }
      int oldIndex = -1, newIndex = -1;
      // The out arguments come in new-then-old order; both start at -1 so a failed translation is
      // recognisable.
      DragDropManager.DropInfo.defaultTranslateDragAndDropItems(dropInfo, out newIndex, out oldIndex);
      // The favorite is moved only when both indexes translated and they differ.
      if (oldIndex != newIndex && oldIndex != -1 && newIndex != -1)
      {
        // MoveFavoriteStation takes the new index first, matching the translation call above.
        this.bussinesLogic.MoveFavoriteStation(newIndex, oldIndex);
      }
    }
    ///////////////////////////////////////////////////////////////////////////////
    private bool mainList_IsSelectedItemDraggable(DragDropManager.DragInfo dragInfo)
    {
      // Draggability is decided entirely by the business logic from the drag info.
      return this.bussinesLogic.CanDragItem(dragInfo);
    }
    private DragDropManager.DragInfo.eDropTarget mainList_GetDragTraget(DragDropManager.DropInfo dropInfo)
    {
      return this.bussinesLogic.GetDragTarget(dropInfo);
    }
    private bool mainList_IsDropSourceAcceptData(DragDropManager.DropInfo dropInfo)
    {
      // Position 0 always refuses a drop, whatever the business logic would say; otherwise the
      // logic decides.
      if (dropInfo.InsertIndex == 0)
        return false;
      return this.bussinesLogic.CanDropItem(dropInfo);
    }
    ///////////////////////////////////////////////////////////////////////////////
    // we are replicating the Tunnel pattern for clicking on an item
    public event MouseButtonEventHandler ListBoxPreviewMouseDown
    {
      // Handlers are kept in this control's routed-event store, so they only fire when
      // listResults_PreviewMouseDown re-raises the event.
      add { AddHandler(ListBoxPreviewMouseDownEvent, value); }
      remove { RemoveHandler(ListBoxPreviewMouseDownEvent, value); }
    }
    // we are replicating the Direct pattern for selection change
    public event SelectionChangedEventHandler ListBoxSelectionChanged
    {
      // Subscribers are reached through OnSelectionChanged, which re-raises inner list selection
      // changes.
      add { AddHandler(ListBoxSelectionChangedEvent, value); }
      remove { RemoveHandler(ListBoxSelectionChangedEvent, value); }
    }

    public object ListDataContext
    {
      // Reads and writes the inner list's DataContext directly, so binding targets inside the list
      // see the value at once.
      get { return listResults.DataContext; }
      set { listResults.DataContext = value; }
    }

    public ListBoxBehaviors.Autoscroll ScrollBehavior
    {
      // The value lives as an attached property on listResults, not on this control.
      get { return ListBoxBehaviors.GetAutoscroll(listResults); }
      set { ListBoxBehaviors.SetAutoscroll(listResults, value); }
    }

    private static void OnScrollBehaviorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var radio = d as RadioStationsListBox;
      // Pushes the new enum value into the attached behavior on the inner list.
      ListBoxBehaviors.SetAutoscroll(radio.listResults, (ListBoxBehaviors.Autoscroll)e.NewValue);
    }


    public void setRTBussinesLogic(RTBusinessLogic bl)
    {
      // Must run before the list is used; the playlist, command menus and event handlers all
      // depend on these references.
      bussinesLogic = bl;
      // A direct cast, so a data model that is not an RTDataModel throws InvalidCastException
      // here.
      rtListDataContext = ((RTDataModel)bl.DataModel).RipDataContext;
      playList.setLivingItemSetter(this.bussinesLogic);
      // This control answers the playlist's index lookups through getLivingItemIndexInList.
      playList.setLivingItemIndexHelper(this);
      // set the correct businesLogic for commandmenu
      TabAutorip.CommandMenuAdvancedOperations commandMenu = OverlayHelper.GetOverlayCommandMenu(listResults) as TabAutorip.CommandMenuAdvancedOperations;
      // The overlay may be absent or of another menu type; then only the artists menu below is
      // wired.
      if (commandMenu != null)
      {
        commandMenu.BusinessLogic = bl;
        commandMenu.PlayList = playList;
      }
      this.commandMenuRadioForArtists.BusinessLogic = bl;
    }
    ///////////////////////////////////////////////////////////////////////////////
    private RTListItem GetHitItem(Point mousePos)
    {
      // Find main Visual under mouse
      DependencyObject hitObj = this.InputHitTest(mousePos) as DependencyObject;
      // Find parent ListBoxItem from it visual tree
      UIElement cont = GUIUtils.FindVisualAncestorByType<WPFListBoxItem>(hitObj);
      // Get corresponding data item
      FrameworkElement listBoxItem = cont as FrameworkElement;
      // Stays null when the hit point is not inside a list item or the item's data is not an
      // RTListItem.
      RTListItem hitItem = null;
      if (listBoxItem != null)
      {
        hitItem = listBoxItem.DataContext as RTListItem;
      }
      return hitItem;
    }
    private void listResults_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      // A fresh args object carrying device, timestamp, button and stylus. Marking it handled does
      // not mark the original event, so the inner list still processes the click.
      MouseButtonEventArgs propagatingEventArgs = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton, e.StylusDevice);
      // note that we assign the tunnel routed event as part of our code defined
      // event that will be backed by our CLR handlers
      propagatingEventArgs.RoutedEvent = ListBoxPreviewMouseDownEvent;
      // status if the hoster wants to do some work, we will provide the original
      // source so the hoster can have access to the original visual
      propagatingEventArgs.Source = sender;
      // now, "bubble" our tunnel event via the UserControl events collection
      RaiseEvent(propagatingEventArgs);
    }
    ///////////////////////////////////////////////////////////////////////////////
    private void OnItemDblClick(object sender, MouseButtonEventArgs e)
    {

    }
    ///////////////////////////////////////////////////////////////////////////////
    private void OnItemMenuSongHistory_Click(object sender, RoutedEventArgs e)
    {
      // The Tag holds the HistoryTrack that UpdateHistoryMenuItem stored on the item.
      AutoRip.HistoryTrack historyMenuItem = ((MenuItem)sender).Tag as AutoRip.HistoryTrack;

      bussinesLogic.ManagedRadioBussinessLogic.SendHistorySongToPPQ(historyMenuItem);
    }

    //*****************************************************************************
    private void OnRadioHistoryCommand(object sender, ExecutedRoutedEventArgs args)
    {
      // The command is expected to come from a Button; another source type makes this cast throw.
      Button historyControl = (Button)args.OriginalSource;
      // The menu is built only when the button belongs to a server row; the station itself is read
      // from the command parameter.
      if (historyControl.DataContext is RTListServerItem)
      {
        RTListServerItem serverItem = args.Parameter as RTListServerItem;
        ContextMenu historyMenu = new ContextMenu();
        // A disabled first entry acts as the menu's title line.
        MenuItem dummyItem = new MenuItem();
        dummyItem.Header = GUIUtils.GetResource("saveFromHistory_cmd", Resources);
        dummyItem.IsEnabled = false;
        historyMenu.Items.Add(dummyItem);

        var streamID = serverItem.StreamItem.StreamUID;
        var imageList = GUIUtils.GetResource("solneTorImageList", null) as ImageList;

        // One menu entry per track of the station's song history, in the order returned.
        var trackDisplayItems = bussinesLogic.GetSongHistoryForStreamIdForContextMenu(streamID);
        foreach (var historyMenuItem in trackDisplayItems)
        {
          MenuItem mItem = CreateHistoryTrackMenuItem(historyMenuItem, bussinesLogic);
          historyMenu.Items.Add(mItem);
        }

        // standard params to display menu
        historyMenu.PlacementTarget = historyControl;
        historyMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
        // Setting IsOpen shows the menu anchored below the pressed history button.
        historyMenu.IsOpen = true;
      }
    }

    //*****************************************************************************


    void OnListRadioItems_ItemContainerGenerator_ItemsChanged(object sender, ItemsChangedEventArgs e)
    {
      using (var scope = new ScopedTraceNETSafe("RadioStationsListBox.OnListRadioItems_ItemContainerGenerator_ItemsChanged", this))
      {
        // Container changes before setRTBussinesLogic are ignored, because rtListDataContext is
        // still null.
        if (bussinesLogic != null)
        {
          // While this flag is set, every container change clears the whole selection.
          if (rtListDataContext.RemoveCurrentSelectionFromList)
          {
            this.listResults.SelectedItems.Clear();
          }
          // Only additions matter: an item flagged for selection is selected once it actually
          // appears in the list.
          if (rtListDataContext.ThisItemShouldBeAddedToSelectedItemsOfCurrentList != null &&
              e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
          {
            // IndexOf returns -1 while the item is not yet in the list, so nothing is selected.
            int indexInList = listResults.Items.IndexOf(rtListDataContext.ThisItemShouldBeAddedToSelectedItemsOfCurrentList);
            if (indexInList >= 0)
            {
              // The check prevents the same item entering SelectedItems twice.
              if (!listResults.SelectedItems.Contains(listResults.Items[indexInList]))
              {
                listResults.SelectedItems.Add(listResults.Items[indexInList]);
              }
            }
          }
        }
      }
    }
    void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (sender == listResults)
      {
        // The added and removed lists are forwarded unchanged, with this control's Direct event as
        // the routed event.
        SelectionChangedEventArgs propagatingEventArgs = new SelectionChangedEventArgs(ListBoxSelectionChangedEvent, e.RemovedItems, e.AddedItems);
        propagatingEventArgs.Source = sender;
        RaiseEvent(propagatingEventArgs);
        // The first server item in selection order is logged with stream ID, station ID and name;
        // label or other rows are skipped.
        var firstSelectedItem = listResults.SelectedItems.OfType<RTListServerItem>().ToList().FirstOrDefault();
        if (firstSelectedItem != null)
        {
          Logger.qaRadioLog.InfoFormat("Selected radio stream:\tStreamId={0}\tStationId={1}\tName={2}",
                                       firstSelectedItem.StreamItem.StreamID,
                                       firstSelectedItem.StreamItem.StationID,
                                       firstSelectedItem.Name);
        }
        // The business logic is notified after external subscribers have seen the change.
        this.bussinesLogic.ListSelectionChanged();
      }
    }

    ///////////////////////////////////////////////////////////////////////////////
    private void OnBroadcastNavigateCommand(object sender, ExecutedRoutedEventArgs args)
    {
      // The parameter type picks the action: server items navigate and play, label items navigate,
      // podcast items switch tabs.
      object param = args.Parameter;
      if (param is RTListServerItem)
      {
        RTListServerItem serverItem = param as RTListServerItem;
        this.NavigateToSingleStation_and_StartPlaying(serverItem);
      }
      else if (param is RTListLabelItem)
      {
        // The current concept is reset even when the label turns out not to be navigable.
        TormeraConcept.resetCurrentTormeraConcept();
        RTListLabelItem labelItem = param as RTListLabelItem;
        if (labelItem.IsNavigable)
        {
          bussinesLogic.NewApiNavigateToSelectedItem(labelItem);
        }
      }
      else if (param is Podcast.PodcastItem)
      {
        // Podcast items are handed to the podcasting tab instead of being handled here.
        MainWnd.NavigateToItemFromOtherTab((TormeraTabViews.Podcasting_Tab), param);
      }
    }

    ///////////////////////////////////////////////////////////////////////////////
    static MenuItem CreateHistoryTrackMenuItem(AutoRip.HistoryTrack historyMenuItem, RTBusinessLogic rtBusinesslogic)
    {
      MenuItem mItem = new MenuItem();
      // The new item gets the same setup used to refresh existing history entries.
      UpdateHistoryMenuItem(historyMenuItem, rtBusinesslogic, mItem);
      return mItem;
    }

    internal static void UpdateHistoryMenuItem(AutoRip.HistoryTrack historyMenuItem, RTBusinessLogic rtBusinesslogic, MenuItem mItem)
    {
      // A track that is still saving gets a disabled entry with no click handler; otherwise
      // clicking sends that track to the business logic.
      if (historyMenuItem.IsSaving)
        mItem.IsEnabled = false;
      else
        mItem.Click += (a, b) => rtBusinesslogic.ManagedRadioBussinessLogic.SendHistorySongToPPQ(historyMenuItem);

      mItem.Header = historyMenuItem.ContextMenu_ItemText;
      // OnItemMenuSongHistory_Click reads the track back from this Tag.
      mItem.Tag = historyMenuItem;

      // The icon is set only when the track asks for a state icon; otherwise any existing icon is
      // left untouched.
      if (historyMenuItem.ShowStateIcon)
      {
        System.Windows.Controls.Image iconImg = new System.Windows.Controls.Image();
        iconImg.Stretch = Stretch.None;
        iconImg.VerticalAlignment = VerticalAlignment.Center;

        // Completed wins over saving. When neither holds, the icon is set to null, removing any
        // earlier icon.
        if (historyMenuItem.IsCompleted)
          iconImg.Source = SolneTorImageList.GetIcon(6);
        else if (historyMenuItem.IsSaving)
          iconImg.Source = SolneTorImageList.GetIcon(5);
        else
        {
          iconImg = null;
        }

        mItem.Icon = iconImg;
      }
    }

    ///////////////////////////////////////////////////////////////////////////////
    public void unselectAllItems()
    {
      listResults.UnselectAll();
    }

    ///////////////////////////////////////////////////////////////////////////////
    public System.Collections.IList getSelectedItems()
    {
      // Returns the list's live SelectedItems collection, so later selection changes show up
      // through it.
      return listResults.SelectedItems;
    }
    ///////////////////////////////////////////////////////////////////////////////
    public ItemCollection getCurrentListItems()
    {
      // Returns the live items collection, including label and header rows as well as server
      // items.
      return listResults.Items;
    }

    ///////////////////////////////////////////////////////////////////////////////
    private void Radio_VirtualizingPanel_Loaded(object sender, RoutedEventArgs e)
    {
      // The shared panel setup runs first; virtualizing panels of this type then get a callback
      // deciding whether to skip size computation on item changes.
      BroadcastTabNormalView.OnVirtualizingPanel_Loaded(sender);
      if (sender is BelsaTra.RSControls.VirtualizingBasePanelWithScrollInfo)
      {
        (sender as BelsaTra.RSControls.VirtualizingBasePanelWithScrollInfo).DontComputeItemsSizeOnItemsChanged = DontComputeItemsSizeOnReplaceEvent;
      }
    }

    private bool DontComputeItemsSizeOnReplaceEvent()
    {
      // Read at each call, so the panel sees the current flag. It needs the business logic and an
      // RTDataModel, otherwise this throws.
      return (bussinesLogic.DataModel as RTDataModel).RipDataContext.DonComputeItemsSize;
    }

    #region LivingItemIndexHelper Members
    ///////////////////////////////////////////////////////////////////////////////
    public int getLivingItemIndexInList(string uid)
    {
      if (getCurrentListItems() != null)
      {
        // Linear search over server items only, comparing each broadcast UID. Example: for items
        // [label, A, B] with B's UID requested, B is found and IndexOf returns 2, counting the
        // label row.
        var found = getCurrentListItems().OfType<RTListServerItem>().FirstOrDefault<RTListServerItem>(itm => itm.getLivingItemBroadcastUID() == uid);
        if (found != null)
        {
          return getCurrentListItems().IndexOf(found);
        }
      }
      // -1 when no server item carries the UID.
      return -1;
    }
    #endregion

    ///////////////////////////////////////////////////////////////////////////////
    private void PinToHomeView_Click(object sender, RoutedEventArgs e)
    {
      // The warning dialog appears only while the stored setting allows it.
      if (bussinesLogic.GetShowPinWarningMsg())
      {
        UserConfirmationDialogs.AskPinDlg askPinDlg = new UserConfirmationDialogs.AskPinDlg();
        askPinDlg.ShowDialog();
        // Ticking "don't ask again" stores false, so later pins skip the dialog. The pin below
        // happens whatever the dialog's result.
        bussinesLogic.SetShowPinWarningMsg(!askPinDlg.DontAskAgain);
      }
      // The label to pin is the first item related to the clicked command menu entry.
      bussinesLogic.PinLabel((sender as CommandMenuItem).FirstRelatedItem as RTListLabelItem);
    }
    ///////////////////////////////////////////////////////////////////////////////
    private void UnpinFromHomeView_Click(object sender, RoutedEventArgs e)
    {
      bussinesLogic.UnPinLabel((sender as CommandMenuItem).FirstRelatedItem as RTListLabelItem);
    }
    ///////////////////////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////////////////////
  public partial class TimersExplanation : WPFWindow
  {
    /// <summary>
    /// Which button closed the dialog; callers read exitMode after the window closes.
    /// </summary>
    public enum ExitModes { OK, ShowList, Cancel }
    /// <summary>
    /// Starts as Cancel, so closing the window any other way reports Cancel.
    /// </summary>
    public ExitModes exitMode = ExitModes.Cancel;
    ///////////////////////////////////////////////////////////////////////////////
    public TimersExplanation()
    {
      InitializeComponent();
      // The application's main window, when there is one, becomes owner and donates its title.
      Window owner = null;
      if (Application.Current != null)
      {
        owner = Application.Current.MainWindow;
      }
      if (owner != null)
      {
        this.Title = owner.Title;
        this.Owner = owner;
      }
    }
    ///////////////////////////////////////////////////////////////////////////////
    private void OK_Click(object sender, RoutedEventArgs e)
    {
      // Each button records its mode before closing the dialog.
      exitMode = ExitModes.OK;
      this.Close();
    }
    /////////////////////////////////////////////////////////////////////
    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
      exitMode = ExitModes.Cancel;
      this.Close();
    }
    /////////////////////////////////////////////////////////////////////
    private void ShowTimers_Click(object sender, RoutedEventArgs e)
    {
      exitMode = ExitModes.ShowList;
      this.Close();
    }
  }
}
///////////////////////////////////////////////////////////////////////////////
namespace CytaRo
{
  /// <summary>
  /// Interaction logic for CaptureAudioInplaceTagsEditCtrl.xaml
  /// </summary>
  public partial class CaptureAudioInplaceTagsEditCtrl : UserControl
  {
    public CaptureAudioInplaceTagsEditCtrl()
    {
      // Loads the control's XAML-defined content; the class adds no behavior of its own.
      InitializeComponent();
    }
  }
}
///////////////////////////////////////////////////////////////////////////////
