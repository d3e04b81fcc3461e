/*
 * Code-behind for the recordings panel, which binds itself to a CaptureVideoBaseViewModel, lists
 * captured items and watches the clipboard for supported video links. Init wires the toolbar's
 * remove-all, settings and add-to-queue wizard commands to methods of this control. It also
 * creates the search info handler for the download info popup and subscribes to the shared
 * clipboard viewer. Each clipboard change then goes through several filters. When the text is new
 * and supported, the main window is brought forward and the text is handed to the search handler.
 * Only one wizard window is kept open at a time.
 */
using TormeraCapture.Shared.Search.Model;
using TormeraCapture.Shared.Search.ViewModel;
using CytaRo.TabCapture.Video.ViewModel;
using Capture;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View
{
    /// <summary>
    /// Interaction logic for CaptureVideoRecordingsControl.xaml
    /// </summary>
    public partial class CaptureVideoRecordingsControl : UserControl
    {
        ViewModel.CaptureVideoBaseViewModel baseViewModel = null;
        ICaptureVideoDataModel videoDataModel = null;

        SearchInfoHandler searchInfoHandler = null;

        /// <summary>
        /// Holds the open wizard window. It is null when none is open and is reset by the wizard's
        /// Closed handler.
        /// </summary>
        AddMovieToQueueWizard? addMovieToQueueWizard;

        /// <summary>
        /// The last clipboard text handed to the search handler, so a repeated notification with
        /// the same text is skipped. It is cleared whenever a notification fails the checks.
        /// </summary>
        string latestValidClipboardContent = string.Empty;

        public CaptureVideoRecordingsControl()
        {
            InitializeComponent();
        }

        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                this.Init(this.DataContext as ViewModel.CaptureVideoBaseViewModel);
            }
        }

        public void Init(ViewModel.CaptureVideoBaseViewModel? baseViewModel)
        {
            if (baseViewModel != null)
            {
                // Unsubscribing makes the DataContext path run Init only once, for the first data
                // context of the right type. Calling Init directly also stops later DataContext
                // changes from initialising again.
                this.DataContextChanged -= Control_DataContextChanged;
                this.baseViewModel = baseViewModel;
                this.videoDataModel = baseViewModel.CaptureVideoDataModel;
                this.listCapturedItems.SetDataModel(baseViewModel.CaptureDataModel);

                baseViewModel.ToolBarViewModel.ToolBarSettingsRemoveAllFromListCommand = new RelayCommand(() =>
                {
                    DeleteAllItemsFromList();
                });

                baseViewModel.ToolBarViewModel.ToolBarSettingsRemoveAllFromQueueCommand = new RelayCommand(() =>
                {
                    RemoveAllItemsFromQueue();
                });

                baseViewModel.ToolBarViewModel.ToolBarSettingsOpenCaptureVideoSettingsDialogCommand = new RelayCommand(() =>
                {
                    CaptureVideoSettingsDialog.Execute();
                });

                baseViewModel.VideoBaseCommands.ShowAddMovieToQueueWizardCommand = new RelayCommand(ShowAddMovieToQueueWizard);
                // The toolbar gets the same command object, so its AddMovieToQueue command opens
                // this control's wizard.
                baseViewModel.ToolBarViewModel.ToolBarCommand.ShowAddMovieToQueueWizardCommand = baseViewModel.VideoBaseCommands.ShowAddMovieToQueueWizardCommand;

                this.searchInfoHandler = new VideoSearchInfoHandler(this.downloadInfoPopup, baseViewModel.CaptureDataModel);

                ClipboardViewer.Instance.OnClipboardDataChanged += ClipboardViewer_OnClipboardDataChanged;
            }
        }

        public void UpdateCommandMenu()
        {
            // Copies whether the captured items list has items into the data model's
            // HasVisibleItems flag.
            baseViewModel.CaptureVideoDataModel.HasVisibleItems = this.listCapturedItems.HasItems();
        }

        #region private functions

        private void DeleteAllItemsFromList()
        {
            this.listCapturedItems.DeleteAllItems();
        }

        private void RemoveAllItemsFromQueue()
        {
            var recordingItems = baseViewModel.CaptureVideoDataModel.RecordingItems;
            // QueuedItems is copied into a list first, so the removal receives a snapshot rather
            // than the collection it removes from.
            recordingItems.RemovedQueuedItems(recordingItems.QueuedItems.ToList());
        }

        private void ClipboardViewer_OnClipboardDataChanged(string dataText)
        {
            CheckClipboardContent(dataText);
        }

        private void CheckClipboardContent(string clipboardContent)
        {
            // Exceptions from any step below are caught and ignored, and
            // latestValidClipboardContent then keeps whatever it held.
            try
            {
                // Content counts only while this control is visible, passes
                // NeedToCheckThisClipboardContent and is accepted by the search handler for the
                // current recording source key.
                if (this.IsVisible && NeedToCheckThisClipboardContent(clipboardContent) && 
                    searchInfoHandler.IsClipboardDataSupported(clipboardContent, videoDataModel.RecordingModeSelector.RecordingSourceKey, SourceKeyType.Video))
                {
                    // The text is recorded and handled only when the main window comes to the top.
                    // If that fails, the same text is checked again on the next notification.
                    if (WindowHelper.BringWindowToTop(Process.GetCurrentProcess().MainWindowHandle))
                    {
                        this.latestValidClipboardContent = clipboardContent;

                        var isSupportedNow = false;
                        // Clipboard-triggered handling is passed false for isSupportedNow and
                        // tagged with the Clipboard entry point.
                        searchInfoHandler.HandleSearchInfo(clipboardContent, isSupportedNow, SearchEntryPoint.Clipboard);
                    }
                }
                else
                {
                    // After "X" is handled, a second notification with "X" is skipped and clears
                    // the value, so a third "X" is handled again.
                    this.latestValidClipboardContent = string.Empty;
                }
            }
            catch
            {

            }
        }

        private bool NeedToCheckThisClipboardContent(string clipboardContent)
        {
            // All four must hold: non-empty text, different from the last handled text, the items
            // list panel active and internal recording mode selected.
            return !string.IsNullOrEmpty(clipboardContent)
                && !clipboardContent.Equals(this.latestValidClipboardContent) 
                && videoDataModel.ActivePanel == ActiveVideoPanel.ItemsList
                && videoDataModel.RecordingModeSelector.RecordingMode == CaptureRecordingMode.Internal;
        }

        void ShowAddMovieToQueueWizard()
        {
            // The first call builds the wizard model from the capture data model and the queued
            // recording and shows the window. Later calls restore the existing window.
            if (addMovieToQueueWizard == null)
            {
                var viewModel = new AddMovieToQueueWizardModel(baseViewModel.CaptureDataModel, baseViewModel.VideoQueuedRecording);
                addMovieToQueueWizard = new AddMovieToQueueWizard(viewModel);
                addMovieToQueueWizard.Closed += _addMovieToQueueWizard_Closed;
                addMovieToQueueWizard.Show();
            }
            else
            {
                addMovieToQueueWizard.Restore();
            }
        }

        private void _addMovieToQueueWizard_Closed(object? sender, EventArgs e)
        {
            // Dropping the reference lets the next ShowAddMovieToQueueWizard call build a new
            // wizard.
            addMovieToQueueWizard = null;
        }

        #endregion
    }
}
