/*
 * Manages a single modeless window that lists recording timers. ShowModeless creates the static
 * instance on first use and afterwards only un-hides and restores it. When the user closes it, the
 * list is saved to XML and the window is hidden instead of closed; only DestroyWindow lets the
 * close go through. Adding a timer always goes through PopAddDialog, which is reached from the add
 * button, from ShowModelessWithPopup or from dropping an RTListItem onto the window. It places a
 * temporary job on the data model before opening the edit dialog in add mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using TormeraComponents.AutoRipContext;
using BelsaTra.RSControls;
using System.Windows.Data;
using BelsaTra.Utils;
using BelsaTra.BaseServices.DebugUtils;
using System.Windows.Threading;
using TormeraComponents;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for dlgRecTimerList.xaml
  /// </summary>
  public partial class DlgRecTimerList : WPFWindow
  {
    /// <summary>
    /// The one window, created by the first ShowModeless call.
    /// </summary>
    private static DlgRecTimerList instance = null;

    public static void ShowModeless(RTRecordingTimerBusinessLogic recordingBusinessLogic, RTListDataContext listDataContext)
    {
      // Creation happens only once, so later calls ignore their arguments.
      if (instance == null)
      {
        instance = new DlgRecTimerList(recordingBusinessLogic, listDataContext);
        instance.AlignWindow();
        instance.Show();
      }
      else
      {
        instance.Visibility = Visibility.Visible;
        if (instance.WindowState == WindowState.Minimized) instance.WindowState = WindowState.Normal;
      }
      // Brings the window to the front after both creating and re-showing it.
      GUIUtils.PopWindowToFront(instance);
    }

    public static void ShowModelessWithPopup(RTRecordingTimerBusinessLogic recordingBusinessLogic, RTListDataContext listDataContext, TormeraComponents.AutoRipContext.RTListServerItem serverItem = null)
    {
      ShowModeless(recordingBusinessLogic, listDataContext);
      // Deferred at Render priority so the window is shown before the modal add dialog blocks; a
      // null serverItem makes PopAddDialog use the current selection.
      UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Render
              , new System.Action(
              () =>
              {
                instance.PopAddDialog(serverItem);

              }));

    }

    protected RTRecordingTimerBusinessLogic _recordingBusinessLogic = null;
    /// <summary>
    /// True while the window should only hide on close; DestroyWindow sets it to false so the
    /// Closing handler lets the close proceed.
    /// </summary>
    protected Boolean isCloseHidingWindow = true;
    /// <summary>
    /// Non-null only while an add dialog is open; it stops a second add dialog from opening and
    /// turns off drop effects.
    /// </summary>
    private DlgEditRecTimer dlgEditRecTimer = null;
    
    private DlgRecTimerList(RTRecordingTimerBusinessLogic recordingBusinessLogic, RTListDataContext listDataContext)
    {
      _recordingBusinessLogic = recordingBusinessLogic;
        
      // Set before InitializeComponent so the XAML bindings resolve against the data model when
      // they are created.
      DataContext = _recordingBusinessLogic.RecordingTimerDataModel;

      Owner = Application.Current.MainWindow;

      InitializeComponent();

      btnAddStation.DataContext = listDataContext;
      btnAddStationEmpty.DataContext = listDataContext;

      // The cast gives null if the view is not a ListCollectionView, and then no custom sort is
      // installed.
      ListCollectionView recTimerView = CollectionViewSource.GetDefaultView(listViewRecTimer.ItemsSource) as ListCollectionView;
      if (recTimerView != null)
      {
          // An existing start-date sorter on the shared default view is kept; otherwise any sort
          // descriptions are cleared and the comparer is installed, and Refresh re-sorts the view
          // in both cases.
          SortRecTimerByStartDate sorter = recTimerView.CustomSort as SortRecTimerByStartDate;
          if (sorter != null)
          {
              // Do nothing
          }
          else
          {
              recTimerView.SortDescriptions.Clear();
              recTimerView.CustomSort = new SortRecTimerByStartDate();
          }
          recTimerView.Refresh();
      }

      Closing += DlgRecTimerList_Closing;
    }

     //****************************************************
     // DlgRecTimerList_Closing
     //****************************************************
     //
     private void DlgRecTimerList_Closing(object sender, CancelEventArgs e)
     {
       // The list is saved on every close attempt, whether the window is then hidden or really
       // closed.
       _recordingBusinessLogic.SaveListToXML();

       if (isCloseHidingWindow)
       {
         Visibility = Visibility.Hidden;
         // Cancelling keeps the window alive, so the static instance stays usable.
         e.Cancel = true;

         if (Application.Current != null && Application.Current.MainWindow != null) 
           Application.Current.MainWindow.Activate();

       }
     }

    private void btnEditRecTimer_Click(object sender, RoutedEventArgs e)
    {
      RecordingTimerJob recordingTimerJob = listViewRecTimer.SelectedItem as RecordingTimerJob;
      
      RTRecordingTimerDataModel rndm = DataContext as RTRecordingTimerDataModel;
      // The dialog edits a copy held in CurrentRecordingTimerJob, while SelectedUID points to the
      // original through its TaskUID.
      rndm.CurrentRecordingTimerJob = RTRecordingTimerDataModel.MakeCopy(recordingTimerJob);

      // The edit dialog opens only when the button is enabled and exactly one timer is selected.
      if (btnEditRecTimer.IsEnabled && listViewRecTimer.SelectedItems != null && listViewRecTimer.SelectedItems.Count == 1)
      {
        rndm.SelectedUID = recordingTimerJob.TaskUID;
        DlgEditRecTimer dlg = new DlgEditRecTimer(DlgEditRecTimer.DlgType.edit, _recordingBusinessLogic);
        dlg.Owner = this;
        dlg.ShowDialog();
      }
    }

    private void btnDeleteRecTimer_Click(object sender, RoutedEventArgs e)
    {
      string strQuestionText = GUIUtils.GetStringResource("IDS_RECTIMER_MSGBOX_DEL_QUESTION");
      string strCaption = GUIUtils.GetStringResource("IDS_RECTIMER_MSGBOX_DEL_CAPTION");
      MessageBoxButton btnMessageBox = MessageBoxButton.YesNo;
      MessageBoxImage icnMessageBox = MessageBoxImage.Question;

      MessageBoxResult result = MessageBox.Show(this, strQuestionText, strCaption, btnMessageBox, icnMessageBox);
      
      // Any answer other than Yes cancels the deletion.
      if (result != MessageBoxResult.Yes)
        return;

        // The selection is copied into a new list so the deletion does not run over the live
        // SelectedItems collection.
        List<RecordingTimerJob> recordingTimerJobList = new List<RecordingTimerJob>();
      foreach (RecordingTimerJob item in listViewRecTimer.SelectedItems)
      {
        recordingTimerJobList.Add(item);
      }

      _recordingBusinessLogic.DeleteRecordingJobList(recordingTimerJobList);
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void PopAddDialog(TormeraComponents.AutoRipContext.RTListServerItem serverItem = null)
    {
      if (dlgEditRecTimer != null) return;

      // An explicit server item wins; otherwise the item currently selected in the list data
      // context is used, and with neither, nothing opens.
      if (serverItem == null)
        serverItem = (btnAddStation.DataContext as RTListDataContext).CurrentSelectedServerItem;

      if (serverItem == null)
        return;

      RTRecordingTimerDataModel rndm = DataContext as RTRecordingTimerDataModel;
      rndm.CurrentRecordingTimerJob = RTRecordingTimerDataModel.CreateTempRecordingJob(serverItem.StreamItem);

      dlgEditRecTimer = new DlgEditRecTimer(DlgEditRecTimer.DlgType.add, _recordingBusinessLogic);
      dlgEditRecTimer.Owner = this;
      // ShowDialog blocks until the dialog closes, and the field is cleared afterwards so the next
      // add can open.
      dlgEditRecTimer.ShowDialog();
      dlgEditRecTimer = null;
    }

    private void contextMenu_listViewRecTime_Opened(object sender, RoutedEventArgs e)
    {
      ContextMenu cm = sender as ContextMenu;

      System.Windows.Controls.ListView typedObj = (cm.PlacementTarget as System.Windows.Controls.ListView);
      if (typedObj != null)
      {
        // Menu items are matched by Uid and copy the enabled state of the matching button, so the
        // menu follows the same rules as the buttons.
        foreach (MenuItem mi in cm.Items)
        {
          if (mi.Uid == "dlgRecTimerList_menuItem_Edit")
          {
            mi.IsEnabled = btnEditRecTimer.IsEnabled;
          }
          else if (mi.Uid == "dlgRecTimerList_menuItem_Delete")
          {
            mi.IsEnabled = btnDeleteRecTimer.IsEnabled;
          }
        }
      }
    }

    private void listViewRecTimer_Initialized(object sender, EventArgs e)
    {

    }

    public static void DestroyWindow()
    {
      if (instance != null)
      {
        // Clearing the flag makes Closing save and then let the window close instead of hiding it.
        instance.isCloseHidingWindow = false;
        instance.Close();
      }
    }

    private void btnAddStation_Click(object sender, RoutedEventArgs e)
    {
      PopAddDialog();
    }

    /// <summary>
    /// The placeholder add button shown for an empty list only displays a message.
    /// </summary>
    private void btnAddStationEmpty_Click(object sender, RoutedEventArgs e)
    {
      string text = GUIUtils.GetStringResource("IDS_RecTimerList_EmptyList");
      MessageBox.Show(text, Title);
    }

    /// <summary>
    /// Places the window just right of the main window and centers it vertically on it, pulled back
    /// inside the work area. Example: main window at left 100, top 50, width 800 and height 600,
    /// zoom 1, and a 400 by 400 dialog in a work area whose right edge is 1280 give x = 900, which
    /// is clamped to 1280 - 400 = 880, and y = 50 + (600 - 400) / 2 = 150.
    /// </summary>
    private void AlignWindow()
    {
        double wpfScale = BelsaTra.Utils.GUIUtils.GetZoomFactor();
        System.Windows.Rect screenRect = BelsaTra.Utils.GUIUtils.GetMyWorkArea(this);

        // When the main window is maximized, the work area width is used; otherwise its width is
        // scaled by the zoom factor, minus the scaled miniplayer width in miniplayer mode.
        double mainWindowWidth = MainWndStatus.Instance.IsMaximized ? screenRect.Width : MainWndStatus.Instance.MainWndRect.Width * wpfScale;
        if (MainWndStatus.Instance.CurrentGuiState == EGuiState.miniPlayer)
        {
            mainWindowWidth -= MainWndStatus.Instance.MiniplayerGridDesiredWidth * wpfScale;
        }

        double x = MainWndStatus.Instance.MainWndRect.Left + mainWindowWidth;
        if (x + Width > screenRect.Right)
        {
            x = screenRect.Right - Width;
        }
        Left = x;

        double y = MainWndStatus.Instance.MainWndRect.Top;
        y += (MainWndStatus.Instance.MainWndRect.Height - Height) / 2;

        if (y + Height > screenRect.Bottom)
        {
            y = screenRect.Bottom - Height;
        }
        Top = y;
    }

    private void Window_SetDragEffects(object sender, DragEventArgs e)
    {
        bool canDrop = false;
        // Copy is offered only when no add dialog is open, the data holds an RTListItem and a
        // server item is selected; otherwise the drop is refused.
        if ((this.dlgEditRecTimer == null) && e.Data.GetDataPresent(typeof(RTListItem)))
        {
            RTListDataContext listDataContext = btnAddStation.DataContext as RTListDataContext;
            if (listDataContext.CurrentSelectedServerItem != null)
            {
                canDrop = true;
            }
        }

        e.Effects = canDrop ? DragDropEffects.Copy : DragDropEffects.None;
        e.Handled = true;
    }

    private void Window_Drop(object sender, DragEventArgs e)
    {
        RTListItem rtListItem = e.Data.GetData(typeof(RTListItem)) as RTListItem;
        if (rtListItem != null)
        {
            e.Handled = true;
            // The dropped item itself is not passed on: PopAddDialog uses the selected server
            // item. The call is deferred so the drop handler returns before the modal dialog
            // starts.
            UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Render
                    , new System.Action(
                        () =>
                        {
                            instance.PopAddDialog();
                        }));
        }
    }
  }

  /// <summary>
  /// Orders recording jobs by StartDateTime in ascending order before the base class applies the
  /// sort direction. For example, 08:00 against 09:00 gives -1, and equal times give 0; an object
  /// that is not a RecordingTimerJob throws an InvalidCastException.
  /// </summary>
  internal class SortRecTimerByStartDate : CustomSort
  {
      public override int Compare(object obj1, object obj2)
      {
          int retVal = 0;

          RecordingTimerJob ri1 = (RecordingTimerJob) obj1;
          RecordingTimerJob ri2 = (RecordingTimerJob) obj2;

          if (ri1.StartDateTime != ri2.StartDateTime)
          {
              if (ri1.StartDateTime > ri2.StartDateTime) { retVal = 1; }
              else { retVal = -1; }
          }
          

          return ApplySortDirrectionOnCompareResult(retVal);
      }
  }
}
