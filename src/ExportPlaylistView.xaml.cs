/*
 * Hosts the playlist export screen. The view binds to the data model owned by its business logic,
 * and starts or cancels the track search when the search button is toggled or the track list is
 * shown or hidden. Export runs on a background task while a modal waiting window blocks input, and
 * a continuation on the UI thread reports the outcome. When the work is done the view raises
 * Closed, which AddToMainTab uses to remove the view and restore the other children of the main
 * tab.
 */
using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TormeraComponents.Templist;
using TormeraComponents.Utils;
using CytaRo.Common;
using SearchMusic;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Drawing = System.Drawing;


namespace CytaRo
{
    /// <summary>
    /// Interaction logic for ExportPlaylistView.xaml
    /// </summary>
    public partial class ExportPlaylistView : UserControl
    {
        /// <summary>
        /// Raised after an export ends with success or failure and on Cancel, but not when the user
        /// aborts the export; the host removes the view in response.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Links listBoxTracks to the shared search logic under the list name given here; it is set
        /// in the constructor after InitializeComponent, once the list box exists.
        /// </summary>
        public PlayListForListBoxImpl PlayList { get; }

        public ExportPlaylistDataModel DataModel => BusinessLogic.DataModel;

        public ExportPlaylistBusinessLogic BusinessLogic { get; } = new ExportPlaylistBusinessLogic();

        public ExportPlaylistView()
        {
            InitializeComponent();

            // XAML bindings resolve against the data model, not against the view itself.
            this.DataContext = DataModel;

            PlayList = new PlayListForListBoxImpl("ExportPlaylist", "", this.listBoxTracks, SearchMusicBusinessLogic.Instance);

            searchStartStopButton.SearchStarted += (s, e) => BusinessLogic.StartSearch();

            searchStartStopButton.SearchStopped += (s, e) => BusinessLogic.CancelSearch();

            BusinessLogic.ConnectionStatusChangeRequested += OnConnectionStatusChangeRequested;
        }

        private void OnConnectionStatusChangeRequested(object sender, ChangeConnectionStatusRequestEventArgs e)
        {
            // Plugin connect or disconnect requests raised by the business logic are carried out
            // through the plugin dialogs manager.
            PluginDialogsManager.Instance.ChangePluginConnectionState(e.Plugin, e.ShouldBeConnected, false, EnumPluginConnectMode.ShowDialogForSingleLogin, false);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // PlayList is set in the constructor, so the command menu receives a non-null list by
            // the time Loaded fires.
            commandMenuExportPlaylist.PlayList = PlayList;
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            // Captured up front so the cancel handler and the continuation use the names from when
            // the export started.
            var pluginName = DataModel.SelectedPlugin.Name;
            var playlistName = DataModel.Name;

            // Written by the cancel handler and read by the continuation, both on the UI thread.
            bool cancelledByUser = false;

            var waitingWindow = new WaitingWindow() { IsOkButtonVisible = false };
            waitingWindow.CancelClicked += (s1, e1) =>
            {
                cancelledByUser = true;
                waitingWindow.Close();
                this.DataModel.IsCreatingPlaylist = false;
                // Aborts the running export for this plugin, but the background task can still
                // finish and return a playlist id.
                TormeraComponents.Templist.TemplistBusinessLogic.PplMan.Abort(pluginName);
            };

            waitingWindow.Text = string.Format(GUIUtils.GetStringResource("ExportTo_WaitingDialog_Text_StringFormat", "Exporting playlist to {0}"), pluginName);

            GUIUtils.SetWindowOwner_MainWnd(waitingWindow);

            string playlistId = null;
            // Export writes playlistId through the out parameter inside the lambda, and the
            // continuation reads it only after the task has ended.
            var task = System.Threading.Tasks.Task.Run(()=> BusinessLogic.Export(out playlistId));
            // The scheduler passed below makes this run on the UI thread, so it can close the
            // window and show dialogs.
            task.ContinueWith(t =>
            {
                waitingWindow.Close();

                // If Export threw, no dialog is shown and Closed is not raised.
                if (t.Exception == null)
                {
                    // A cancelled export that still created a playlist has that playlist removed
                    // on a background thread.
                    if(cancelledByUser && playlistId != null && task.Result)
                    {
                        Task.Run(() => TormeraComponents.Templist.TemplistBusinessLogic.PplMan.Remove(pluginName, playlistId));                        
                    }
                    else if (!cancelledByUser)
                    {
                        if(t.Result)
                        {
                            this.Closed?.Invoke(this, EventArgs.Empty);

                            // Custom button index 0 is the open-in-browser button and index 1 is
                            // OK.
                            var res = TaskDialog.Show(new TaskDialogOptions()
                            {
                                MainInstruction = string.Format(GUIUtils.GetStringResource("ExportTo_MessageBox_Ok_StringFormat"), playlistName, pluginName),
                                Title = string.Format(GUIUtils.GetStringResource("ExportTo_StringFormat"), pluginName),
                                CustomButtons = new[] { GUIUtils.GetStringResource("ExportTo_MessageBox_OpenInBrowser"), GUIUtils.GetStringResource("IDS_OK") }
                            }).CustomButtonResult;

                            if (res == 0)
                            {
                                // The plugin name decides which service's playlist page opens,
                                // YouTube or Spotify; for any other plugin nothing opens.
                                if (pluginName.ToLower().Contains("youtube"))
                                {
                                    BrowsingHelper.openUrl("https://www.youtube.com/playlist?list=" + playlistId, false);
                                }
                                else if (pluginName.ToLower().Contains("spotify"))
                                {
                                    BrowsingHelper.openUrl("https://open.spotify.com/playlist/" + playlistId, false);
                                }
                            }
                        }
                        else
                        {
                            TaskDialog.Show(new TaskDialogOptions()
                            {
                                MainInstruction = string.Format(GUIUtils.GetStringResource("ExportTo_MessageBox_Fail_StringFormat"), playlistName, pluginName),
                                Title = string.Format(GUIUtils.GetStringResource("ExportTo_StringFormat"), pluginName),
                                MainIcon = TaskDialogIcon.Warning,
                                CustomButtons = new[] { GUIUtils.GetStringResource("IDS_OK") }
                            });

                            this.Closed?.Invoke(this, EventArgs.Empty);
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // ShowDialog blocks here until the continuation or the cancel handler closes the
            // window; the modal loop keeps the dispatcher running, so the continuation can still
            // execute.
            waitingWindow.ShowDialog();

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            BusinessLogic.CancelSearch();
            // The search is cancelled before Closed is raised, so it is already stopped when the
            // host removes the view.
            Closed?.Invoke(this, EventArgs.Empty);
        }

        private void Plugin_Click(object sender, RoutedEventArgs e)
        {
            // Each plugin button's DataContext should be a SearchPluginInfo; any other type sets
            // SelectedPlugin to null.
            DataModel.SelectedPlugin = (sender as FrameworkElement).DataContext as SearchPluginInfo;
        }
        /// <summary>
        /// Shows the view in place of the content of the visible grid named mainTab in the main
        /// window; if no such grid is found, the view is never added.
        /// </summary>
        public static void AddToMainTab(ExportPlaylistView view)
        {
            var prevVisibilities = new Dictionary<FrameworkElement, object>();

            var parentTab = GUIUtils.FindVisualDescendant(Application.Current.MainWindow, d => d is BelsaTra.RSControls.GridEx g && g.IsVisible && g.Name == "mainTab") as BelsaTra.RSControls.GridEx;

            if (parentTab != null)
            {
                foreach (var child in parentTab.Children.OfType<FrameworkElement>())
                {
                    // Keeps the Visibility binding if there is one, otherwise the current value,
                    // so closing can restore bound children to their binding rather than to a
                    // fixed value.
                    prevVisibilities[child] = (object)BindingOperations.GetBinding(child, FrameworkElement.VisibilityProperty) ?? child.Visibility;
                    // SetCurrentValue hides the child without replacing the binding recorded
                    // above.
                    child.SetCurrentValue(FrameworkElement.VisibilityProperty, Visibility.Collapsed);
                }

                parentTab.Children.Add(view);

                view.Closed += (s, e) =>
                {
                    parentTab.Children.Remove(view);

                    foreach (var kv in prevVisibilities)
                    {
                        // Clearing first removes any local value so the restored binding or value
                        // takes effect.
                        kv.Key.ClearValue(FrameworkElement.VisibilityProperty);

                        if (kv.Value is Binding b)
                        {
                            kv.Key.SetBinding(FrameworkElement.VisibilityProperty, b);
                        }
                        else
                        {
                            kv.Key.Visibility = (Visibility)kv.Value;
                        }
                    }
                };
            }
        }

        private void onUrlOfSourcePage_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked element's DataContext supplies the page URL; other data types are
            // ignored.
            var singleData = (sender as FrameworkElement)?.DataContext as SearchResultData;

            if (singleData != null)
            {
                BrowsingHelper.openUrl(singleData.UrlOfSourcePage, false);
            }
        }

        private void ListBoxTracks_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Search runs only while the track list is visible, for example becoming hidden
            // because the host collapses it cancels the search.
            if(e.NewValue is bool)
            {
                if ((bool)e.NewValue)
                {
                    BusinessLogic.StartSearch();
                }
                else
                {
                    BusinessLogic.CancelSearch();
                }
            }
        }
    }
}
