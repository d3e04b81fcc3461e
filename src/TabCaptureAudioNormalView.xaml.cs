/*
 * Code-behind for the normal audio capture tab, tying the captured and queued item lists, a search
 * popup, a filter bar, session tags and the capture session to one capture data model. Most
 * handlers read fields that only SetDataModel fills, so it must run before they fire. Text typed
 * in the search field is copied into the sites factory query, and a popup opens below the field;
 * closing the popup clears the text. The start and stop buttons stop a started session together
 * with the download queue, and the stop button first asks through the queue's dialog while items
 * are still downloading. Session tags are edited in a modal dialog whose Closing handler turns its
 * fields into a SessionTags object, storing the English genre value.
 */
using System.Collections.Generic;
using System.Windows;
using Capture;
using BelsaTra.RSControls;
using Utils;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.Utils;
using ManagedInterfaces;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System;
using System.ComponentModel;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for TabCaptureAudioNormalView.xaml
    /// </summary>
    public partial class TabCaptureAudioNormalView : UserControlEx
    {
        /// <summary>
        /// the actual data model
        /// </summary>
        Capture.ICaptureDataModel dataModel = null;

        /// <summary>
        /// Built in SetDataModel in SITE_HINTS_ONLY mode; the search handler writes its
        /// AudioSitesFactory.SearchQuery, and the start button clears it again.
        /// </summary>
        ChooseAudioSourceViewModel chooseSourceViewModel = null;

        /// <summary>
        /// A new popup is created on each SetDataModel call; searchFieldControl_InputTextChanged
        /// opens and closes it.
        /// </summary>
        UniversalAudioSearchPopup universalAudioSearchPopup = null;

        /*
         * context menus
         */
        ContextMenu commandMenu = null;

        /// <summary>
        /// checks the input edit field to check if filtering should be done
        /// </summary>
        TextBoxTimerNotifier filterTextBoxTimerNotifier;

        // translations
        Dictionary<string, string> genresTranslatedToEn;

        #region Constructor

        /// <summary>
        /// InitializeComponent runs first because the notifier, the command menu and the selection
        /// subscription all use named elements that it creates.
        /// </summary>
        public TabCaptureAudioNormalView()
        {
            using (new ScopedTraceNET("TabCaptureAudioNormalView ctor"))
            {
                using (new ScopedTraceNETSafe("TabCaptureAudioNormalView.InitializeComponent", this)) { using (new ScopedTraceNETSafe("InitializeComponent", this)) { InitializeComponent(); } }

                // The notifier passes the filter box's text to filterTextChangedDelegate, which
                // forwards it to the audio data model's filter.
                filterTextBoxTimerNotifier = new TextBoxTimerNotifier(filterInfoText.TextBoxNormal, filterTextChangedDelegate);

                Object resource = GUIUtils.GetResource("commandMenu", this.Resources);
                // The "as" cast leaves commandMenu null when the resource is missing or is not a
                // ContextMenu.
                commandMenu = resource as ContextMenu;
                buttonOpenCommandMenu.attachContextMenu(commandMenu, null);

                listCapturedItems.ItemSelectionChanged += ListCapturedItems_ItemSelectionChanged;
            }
        }

        #endregion

        /// <summary>
        /// Each call replaces the view model and the popup with new instances bound to the given
        /// model.
        /// </summary>
        public void SetDataModel(ICaptureDataModel model)
        {
            dataModel = model;

            listCapturedItems.SetDataModel(model);
            listQueuedItems.SetDataModel(model);

            // translations
            genresTranslatedToEn = dataModel.AudioDataModel.GetGenreDictionary();

            chooseSourceViewModel = new ChooseAudioSourceViewModel(model.AudioDataModel, model.DomainRecognizer, SitesFactoryWorkingMode.SITE_HINTS_ONLY);

            universalAudioSearchPopup = new UniversalAudioSearchPopup();
            universalAudioSearchPopup.SetDataModel(dataModel, chooseSourceViewModel);
            // Closing the popup by any means clears the search text.
            universalAudioSearchPopup.Closed += (sender, args) => OnUniversalAudioSearchPopupClosed();
            searchFieldControl.SetViewModelParameters(model, TormeraTabs.Capture);

            // XAML bindings in this view resolve against the audio data model, not the whole
            // capture model.
            this.DataContext = dataModel.AudioDataModel;
        }

        /// <summary>
        /// Example: typing "a" sets the query to "a" and opens the popup if it is closed; deleting
        /// back to "" sets the query to "" and closes it.
        /// </summary>
        private void searchFieldControl_InputTextChanged(object sender, RoutedEventArgs e)
        {
            chooseSourceViewModel.AudioSitesFactory.SearchQuery = searchFieldControl.NormalText;

            if (string.IsNullOrEmpty(searchFieldControl.NormalText))
            {
                universalAudioSearchPopup.IsOpen = false;
            }
            else
            {
                // Placement is set only when opening, so an open popup is left as it is while the
                // user keeps typing.
                if (universalAudioSearchPopup.IsOpen == false)
                {
                    // invoke the popup properties
                    universalAudioSearchPopup.PlacementTarget = searchFieldControl;
                    universalAudioSearchPopup.Placement = PlacementMode.Custom;
                    universalAudioSearchPopup.CustomPopupPlacementCallback += GUIUtils.placePopupBelowTarget;
                    universalAudioSearchPopup.IsOpen = true;
                }
            }
        }

        private void OnUniversalAudioSearchPopupClosed()
        {
            // The check avoids rewriting a field that is already empty.
            if (!string.IsNullOrEmpty(searchFieldControl.NormalText))
            {
                searchFieldControl.NormalText = string.Empty;
            }
        }

        #region - events handlers -

        /// <summary>
        /// A drag entering the view raises the drag-and-drop panel above the list, so the panel
        /// receives the drag and the drop.
        /// </summary>
        private void UserControl_PreviewDragEnter(object sender, DragEventArgs e)
        {
            dragAndDropPanel.OnExternalDragEnter(sender, e);
        }

        private void ListCapturedItems_ItemSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Add-to-filter is enabled only while at least one item is selected, because
            // buttonAddToFilter_Click reads the first selected item.
            buttonAddToFilter.IsEnabled = listCapturedItems.HasSelectedItems();
        }
        
        private void filterTextChangedDelegate(string newText)
        {
            dataModel.AudioDataModel.SetFilterText(newText);
        }

        /// <summary>
        /// This runs on preview mouse down, before any click handling: a started session is stopped
        /// together with the queue; otherwise the view leaves normal mode and the source search
        /// query is reset.
        /// </summary>
        private void buttonStartAudioSession_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var session = dataModel.AudioDataModel.ActiveSession;

            if ((session != null) && session.IsStarted)
            {
                session.stopCaptureSession();
                StopQueueDownloading();
            }
            else
            {
                dataModel.AudioDataModel.IsNormalView = false;
                chooseSourceViewModel.AudioSitesFactory.SearchQuery = string.Empty;
            }
        }

        private void buttonStartAudioSession_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Mouse capture on the start button is released when the button goes up.
            buttonStartAudioSession.ReleaseMouseCapture();
        }

        /// <summary>
        /// When the queue is still downloading a non-empty list, the user's answer decides: a false
        /// result returns without stopping anything; otherwise the session stops first and the
        /// queue after it.
        /// </summary>
        private void buttonStopAudioSession_Click(object sender, RoutedEventArgs e)
        {
            var session = dataModel.AudioDataModel.ActiveSession;
            if ((session != null) && session.IsStarted)
            {
                // check to see if we need to stop the download queue downloading
                if (dataModel.AudioDataModel.DownloadingQueue != null && dataModel.AudioDataModel.DownloadingQueue.GetQueueState() == QueueState.QueueIsDownloading)
                {
                    // if the queue is downloading and the item list still has items (not empty)
                    if (!dataModel.AudioDataModel.DownloadingQueue.IsDownloadingQueueEmpty())
                    {
                        // present the stop downloading queue dialog
                        // and if the user chooses't to keep working normally, then don't do anything...
                        // but if the user chooses't to close the current queue, go ahead and stop the recording too.
                        if (!dataModel.AudioDataModel.DownloadingQueue.StopTheQueueDownloadingFromDialog())
                            return;
                    }
                }

                session.stopCaptureSession();
                StopQueueDownloading();
            }
        }

        /// <summary>
        /// Finished items are removed from the list with false passed, and the queue is then
        /// stopped so the removed items are not downloaded again.
        /// </summary>
        private void DeleteAllItems_FromList()
        {
            dataModel.DeleteFinishedItems(false);

            // also stop the down queue downloading, so that the deleted items do not get re-downloaded
            if (dataModel.AudioDataModel.DownloadingQueue != null)
            {
                dataModel.AudioDataModel.DownloadingQueue.StopTheQueueDownloading();
            }
        }

        /// <summary>
        /// The count is read before deletion. Short-circuiting means that with askDelete false no
        /// dialog appears, and that a declined dialog skips deletion; the warning appears only when
        /// DeleteSelectedItems returns false.
        /// </summary>
        private void DeleteSelectedItems_FromDisk(bool askDelete)
        {
            var selectedItems = listCapturedItems.SelectedItems;
            var selectedItemsCount = selectedItems.Count;

            if ((!askDelete || dataModel.AskDeleteFilesDlg(selectedItemsCount)) &&
                    !listCapturedItems.DeleteSelectedItems(true))
            {
                string someFileStatusString = GUIUtils.GetStringResource("CaptureAudio_SomeItemsCouldNotBeRemoved");
                MessageBox.Show(Application.Current.MainWindow, someFileStatusString, Application.Current.MainWindow.Title,
                            MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Set the tags should be assigned with every captured item
        /// </summary>
        private void buttonSetSessionTags_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is modal and owned by this control's window; its result is handled in
            // SetSessionTagsState through the Closing event.
            SessionTagsDialog sessionTagsDialog = new SessionTagsDialog();
            sessionTagsDialog.Owner = Window.GetWindow(this);

            // the datacontext is the session's tags
            sessionTagsDialog.DataContext = dataModel.AudioDataModel.CurrentSessionTags;
            // The combo lists the dictionary keys, the displayed genre names; the dictionary
            // values are the English names kept in the tags.
            sessionTagsDialog.SetGenreList(genresTranslatedToEn.Keys);

            // select the proper genre item, in case the genre is user selected
            if (dataModel.AudioDataModel.IsSessionTagsActive)
            {
                // gets the key from genreDictionary by value, that is already set
                sessionTagsDialog.genreCombo.SelectedValue = GetDictionaryKeyFromValue(dataModel.AudioDataModel.CurrentSessionTags.Genre);  
                // The turn-off button is shown only while session tags are active.
                sessionTagsDialog.turnOffButton.Visibility = Visibility.Visible;
            }

            // The handler is attached before ShowDialog, since ShowDialog blocks until the dialog
            // closes.
            sessionTagsDialog.Closing += SetSessionTagsState;
            // show it...
            sessionTagsDialog.ShowDialog();
        }

        /// <summary>
        /// Set the tag state and properties by dialog result
        /// </summary>
        private void SetSessionTagsState(Object sender, CancelEventArgs e)
        {
            SessionTagsDialog tagsDialog = (SessionTagsDialog)sender;

            // Only a confirmed dialog builds new tags. Each empty field falls back to "" or 0. The
            // genre is stored as the English value for the selected display key, so the selected
            // item's ToString must be a dictionary key, or the indexer throws
            // KeyNotFoundException.
            if (tagsDialog.DialogResult == true)
            {
                var sessionTags = new SessionTags();

                if (!String.IsNullOrEmpty(tagsDialog.Artist.NormalText)) sessionTags.Artist = tagsDialog.Artist.NormalText;
                else sessionTags.Artist = "";

                if (!String.IsNullOrEmpty(tagsDialog.Album.NormalText)) sessionTags.Album = tagsDialog.Album.NormalText;
                else sessionTags.Album = "";

                if (!String.IsNullOrEmpty(tagsDialog.Year.NormalText))
                {
                    try
                    {
                        // Example: "1999" gives 1999, while "abc" (FormatException) or
                        // "99999999999" (OverflowException) is caught and stored as 0.
                        int year = Convert.ToInt32(tagsDialog.Year.NormalText);
                        sessionTags.Year = year;
                    }
                    catch (System.Exception)
                    {
                        sessionTags.Year = 0;
                    }
                }
                else
                {
                    sessionTags.Year = 0;
                }

                // gets the english translation for the genre, in case of turning the localization off
                if (tagsDialog.genreCombo.SelectedItem != null) sessionTags.Genre = genresTranslatedToEn[tagsDialog.genreCombo.SelectedItem.ToString()];
                else sessionTags.Genre = "";

                // IsChecked is a nullable bool, so an indeterminate checkbox counts as false.
                if (tagsDialog.IncrementTracksNumber.IsChecked == true) sessionTags.AutoIncrementTrackNumber = true;
                else sessionTags.AutoIncrementTrackNumber = false;
         
                // set the user tags and tags usage
                dataModel.AudioDataModel.setCurrentSessionTags(sessionTags);
                // Every confirmed close turns tags on, even if they were off before.
                dataModel.AudioDataModel.setIsSessionTagsActive(true);
            }
            else
            {
                // no wanner tag state, check if turnOff button was pressed in the tags dialog
                if (((SessionTagsDialog)sender).turnOff == true)
                {
                    // A cancelled dialog changes the state only when turnOff is set, and then only
                    // switches active tags off.
                    if (dataModel.AudioDataModel.IsSessionTagsActive)
                    {
                        dataModel.AudioDataModel.setIsSessionTagsActive(false);
                    }
                }
            }
        }

        //HELPERS
        private string GetDictionaryKeyFromValue(string value)
        {
            // Reverse lookup over the genre dictionary: the first entry whose value equals the
            // given English genre wins, and "" is returned when none matches, leaving the combo
            // without a matching selection.
            string key = String.Empty;

            foreach (var keyPair in genresTranslatedToEn)
            {
                if (keyPair.Value == value)
                {
                    key = keyPair.Key;
                    break;
                }
            }

            return key;
        }

        private void buttonRemoveFromList_All_Click(object sender, RoutedEventArgs e)
        {
            DeleteAllItems_FromList();
        }

        private void buttonRemoveFromDisk_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelectedItems_FromDisk(true);
        }

        private void menuItemShowFilterBar_Click(object sender, RoutedEventArgs e)
        {
            // Each click toggles filter visibility; the close button only ever sets it to false.
            dataModel.AudioDataModel.CanFilterVisibleItems = !dataModel.AudioDataModel.CanFilterVisibleItems;
        }

        private void buttonCloseFilterBar_Click(object sender, RoutedEventArgs e)
        {
            dataModel.AudioDataModel.CanFilterVisibleItems = false;
        }
        
        /// <summary>
        /// Add the first selected item in the current filter
        /// </summary>
        private void buttonAddToFilter_Click(object sender, RoutedEventArgs e)
        {
            var selectedItems = listCapturedItems.SelectedItems;
            // Setting the text goes through the filter box, so the notifier applies the first
            // selected item's domain as the filter.
            if (selectedItems.Count > 0) filterInfoText.TextBoxNormal.Text = selectedItems[0].CoreItem.Domain;
        }

        /// <summary>
        /// open the settings dialog
        /// </summary>
        private void buttonSettings_Click(object sender, RoutedEventArgs e)
        {
            // The settings dialog receives the visibility of the tagging recording feature as its
            // only argument.
            bool osciAllowed = dataModel.AudioDataModel.SoundRecordingWithTaggingAudioSession.IsFeatureVisible;

            CaptureAudioSettingsDialog.Execute(osciAllowed);
        }

        private void commandMenu_Update()
        {
            // This is refreshed on preview mouse down so the menu reflects the list's current
            // contents before it opens.
            dataModel.AudioDataModel.HasVisibleItems = listCapturedItems.HasItems();
        }

        private void buttonOpenCommandMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            commandMenu_Update();
        }

        private void buttonOpenCommandMenu_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void RestartTormera_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // Apply runs only when an update object is present.
            if (dataModel.AudioDataModel.CbUpdate != null)
                dataModel.AudioDataModel.CbUpdate.Apply();
        }

        #endregion

        #region - Tiles and Grid settings persistence -
        private void buttonShowItemsList_Click(object sender, RoutedEventArgs e)
        {
            // The flag is stored in Config; false selects the list layout and true the table
            // layout.
            dataModel.AudioDataModel.Config.ShowItemsInTableView = false;
        }

        private void buttonShowItemsTable_Click(object sender, RoutedEventArgs e)
        {
            dataModel.AudioDataModel.Config.ShowItemsInTableView = true;
        }
        #endregion

        private void StopQueueDownloading()
        {
            // Nothing happens when no download queue exists.
            if (dataModel.AudioDataModel.DownloadingQueue != null)
            {
                // also stop the queue downloading
                dataModel.AudioDataModel.DownloadingQueue.StopTheQueueDownloading();

            }
        }
    }      //...class TabCaptureAudioNormalView
} //...namespace CytaRo
