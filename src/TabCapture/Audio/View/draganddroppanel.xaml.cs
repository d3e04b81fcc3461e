/*
 * Drag-and-drop handling for text links dropped on the audio capture tab. When text is dragged in,
 * a previewer resolves it in the background, and a popup near the cursor shows what the drop would
 * add. On drop, the resolved URL or the raw text passes a source-restriction check and then goes
 * to a queue worker. Init runs once, for the first DataContext that is a
 * CaptureAudioBaseViewModel. It creates the panel model, the previewer and the previewer
 * subscriptions, which the drag handlers then use. The panel's Z-index is shared state: it is 1
 * while a drag is active and 0 after leave or drop. SetReceivedInformation reads it to discard
 * preview results that arrive late.
 */
using TormeraCapture.Shared;
using TormeraCapture.Shared.DownloadLinks;
using CytaRo.TabCapture.Audio.Model.DragAndDrop;
using CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue;
using BelsaTra.Utils;
using Capture;
using CytaRo.TabCapture.Audio.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Interaction logic for DragAndDropPanel.xaml
    /// </summary>
    public partial class DragAndDropPanel : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Each drag entry point takes this same lock before touching the panel, the previewer or
        /// the Z-index.
        /// </summary>
        private object lockObject = new();

        /// <summary>
        /// These start empty and are filled in the constructor, which readonly allows.
        /// </summary>
        readonly string SourceInfoTextFormat = string.Empty;
        readonly string OneItemInfoTextFormat = string.Empty;
        readonly string PlaylistInfoTextFormat = string.Empty;
        readonly string MultiItemsInfoTextFormat = string.Empty;

        #endregion Private Fields

        #region Public Constructors

        public DragAndDropPanel()
        {
            InitializeComponent();

            // From their use below: SourceInfo takes {0} = site name. MultiItems takes {0} = link
            // count and {1} = site name. Playlist takes {0} = playlist title and {1} = item count.
            // OneItem takes {0} = full title.
            SourceInfoTextFormat = GUIUtils.GetStringResource("DragAndDropPanel_SourceInfo_Text");
            OneItemInfoTextFormat = GUIUtils.GetStringResource("DragAndDropPanel_OneItemInfo_Text");
            PlaylistInfoTextFormat = GUIUtils.GetStringResource("DragAndDropPanel_PlaylistInfo_Text");
            MultiItemsInfoTextFormat = GUIUtils.GetStringResource("DragAndDropPanel_MultiItemsInfo_Text");
        }

        #endregion Public Constructors

        #region Private Properties

        private DragAndDropAudioPanelModel dragAndDropPanelModel;
        private ICaptureAudioDataModel audioDataModel;
        private AudioDownloadingQueueLinksPreviewer linksPreviewer;
        private Point position;

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// This runs on every DataContext change until Init detaches it. A non-null DataContext of
        /// another type gives a null baseViewModel, so Init does nothing and the handler stays
        /// attached for a later change.
        /// </summary>
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                Init(DataContext as CaptureAudioBaseViewModel);
            }
        }

        private void Init(CaptureAudioBaseViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                // Detaching first means a later DataContext change cannot create a second
                // previewer or subscribe the events twice.
                DataContextChanged -= Control_DataContextChanged;
                audioDataModel = baseViewModel.CaptureDataModel.AudioDataModel;

                dragAndDropPanelModel = new DragAndDropAudioPanelModel();
                linksPreviewer = new AudioDownloadingQueueLinksPreviewer(baseViewModel.CaptureDataModel);
                // The popup binds to this panel model, not to the view model, so every popup text,
                // image and offset change goes through dragAndDropPanelModel.
                draggingPopup.DataContext = dragAndDropPanelModel;

                linksPreviewer.OnInformationReceived += LinksPreviewer_OnInformationReceived;
                linksPreviewer.OnOperationCanceled += LinksPreviewer_OnOperationCanceled;
            }
        }

        /// <summary>
        /// Index 1 lifts the panel above its siblings during a drag, and 0 sends it back.
        /// SetReceivedInformation reads the value to tell whether a drag is still in progress.
        /// </summary>
        private void SetLayerLevel(int index)
        {
            SetValue(Panel.ZIndexProperty, index);
        }

        /// <summary>
        /// Lets another element raise the panel when a drag enters elsewhere. It only changes the
        /// layer and starts no preview.
        /// </summary>
        public void OnExternalDragEnter(object sender, DragEventArgs e)
        {
            lock(lockObject)
            {
                SetLayerLevel(1);
            }
        }

        private void UserControlEx_DragEnter(object sender, DragEventArgs e)
        {
            lock (lockObject)
            {
                ControlDragEnter(sender, e);
            }
        }

        private void UserControlEx_Drop(object sender, DragEventArgs e)
        {
            lock (lockObject)
            {
                ControlDrop(sender, e);
            }
        }

        private void UserControlEx_DragOver(object sender, DragEventArgs e)
        {
            lock (lockObject)
            {
                ControlDragOver(sender, e);
            }
        }

        private void UserControlEx_DragLeave(object sender, DragEventArgs e)
        {
            lock (lockObject)
            {
                ControlDragLeave(sender, e);
            }
        }

        /// <summary>
        /// Passes a null sender, which ControlDrop never reads.
        /// </summary>
        public void DropOnTab(DragEventArgs e)
        {
            lock (lockObject)
            {
                ControlDrop(null, e);
            }
        }

        /// <summary>
        /// Accepts only events whose original source is named like dragAndDropGrid. DragLeave is
        /// always accepted. Other events need non-zero key states or effects. An accepted event is
        /// marked handled. Anything else returns false and stays unhandled.
        /// </summary>
        private bool CanMakeDragAndDropOperation(object sender, DragEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement element && element.Name.Equals(dragAndDropGrid.Name))
            {
                if (e.RoutedEvent.Name.Equals("DragLeave"))
                {
                    e.Handled = true;
                    return true;
                }

                if (e.KeyStates != 0 || e.Effects != 0)
                {
                    e.Handled = true;
                    return true;
                }
            }

            return false;
        }

        private async void ControlDragEnter(object sender, DragEventArgs e)
        {
            if (CanMakeDragAndDropOperation(sender, e))
            {
                SetLayerLevel(1);

                if (e.Data.GetDataPresent(DataFormats.Text))
                {
                    // Effects 0 is DragDropEffects.None. The preview result arrives later through
                    // OnInformationReceived, not as a return value.
                    e.Effects = 0;
                    await linksPreviewer.StartAsync(e.Data.GetData(DataFormats.Text) as string);
                }
            }
        }

        private void ControlDrop(object sender, DragEventArgs e)
        {
            // Stops the preview before its result is read. GetResult may return null, and the ?.
            // on the next lines treats that as unresolved.
            linksPreviewer.StopAsync();
            CleanDraggingPopup();
            AudioDownloadingQueueLinksWorker queueLinksWorker = new AudioDownloadingQueueLinksWorker(audioDataModel);
            DragAndDropItem dragAndDropItemModel = linksPreviewer.GetResult();
            bool sessionInfoResolved = dragAndDropItemModel?.IsResolved ?? false;
            // A resolved preview supplies the URL from its Info. Otherwise the raw dropped text is
            // used, which is null when the data has no text format.
            string url = sessionInfoResolved ? dragAndDropItemModel.Info : e.Data.GetData(DataFormats.Text) as string;

            // The layer drops back to 0 before the restriction check, so the panel is lowered even
            // when the drop is refused.
            SetLayerLevel(0);
            if (TormeraCaptureCommunicator.Instance.AllowedBySourceRestrictions(true, url) == false)
            {
                return;
            }

            // A resolved drop hands over the already fetched link descriptions with the URL. An
            // unresolved drop gives the worker only the URL.
            if (sessionInfoResolved)
            {
                queueLinksWorker.Process(dragAndDropItemModel.LinksDescription, url);
            }
            else
            {
                queueLinksWorker.Process(url);
            }
        }

        private void ControlDragOver(object sender, DragEventArgs e)
        {
            // The popup follows the cursor only while it is open, 32 pixels to its right. A cursor
            // at (100, 50) places it at (132, 50).
            if (CanMakeDragAndDropOperation(sender, e) && dragAndDropPanelModel.IsPanelOpen)
            {
                position = e.GetPosition(dragAndDropGrid);
                dragAndDropPanelModel.PopupHorizontalOffset = position.X + 32;
                dragAndDropPanelModel.PopupVerticalOffset = position.Y;
            }
        }

        private void ControlDragLeave(object sender, DragEventArgs e)
        {
            if (CanMakeDragAndDropOperation(sender, e))
            {
                // The popup is not cleared here. It closes when the previewer reports a cancel, or
                // when a late result finds the Z-index back at 0.
                SetLayerLevel(0);
                linksPreviewer.StopAsync();
            }
        }

        private void LinksPreviewer_OnInformationReceived(DragAndDropItem dragAndDropItemModel)
        {
            // Invoke runs the update synchronously on the UI dispatcher, so the bound panel model
            // changes there.
            UIDispatcher.Invoke(() =>
            {
                SetReceivedInformation(dragAndDropItemModel);
            });
        }

        private void LinksPreviewer_OnOperationCanceled()
        {
            UIDispatcher.Invoke(() =>
            {
                CleanDraggingPopup();
            });
        }

        /// <summary>
        /// The checks run in order. Z-index 0 means the drag already ended, so the popup is
        /// cleared. Full link descriptions (IsResolved) win over site-only session info. Neither
        /// result clears the popup.
        /// </summary>
        private void SetReceivedInformation(DragAndDropItem dragAndDropItemModel)
        {
            if ((int)GetValue(Panel.ZIndexProperty) == 0)
            {
                CleanDraggingPopup();
            }
            else if (dragAndDropItemModel.IsResolved)
            {
                SetInformationAboutResolvedLinksDescription(dragAndDropItemModel);
            }
            else if (dragAndDropItemModel.SessionInfoResolved)
            {
                SetInformationAboutSessionInfo(dragAndDropItemModel);
            }
            else
            {
                CleanDraggingPopup();
            }
        }

        private void SetInformationAboutSessionInfo(DragAndDropItem dragAndDropItemModel)
        {
            string DropText;

            // Below the preview limit only the site name is shown. At or above it, the link count
            // is shown too. With a limit of 5, for example, 3 links give the source text and 5
            // give the multi-item text.
            if (dragAndDropItemModel.Urls.Count < AudioDownloadingQueueLinksHelper.MaxAllowedLinksInPoolForPreviewResolving)
            {
                DropText = string.Format(SourceInfoTextFormat, dragAndDropItemModel.SessionInfo.SiteName);
            }
            else
            {
                DropText = string.Format(MultiItemsInfoTextFormat, dragAndDropItemModel.Urls.Count.ToString(), dragAndDropItemModel.SessionInfo.SiteName);
            }

            SetTextForDraggingPopup(DropText);
            // Shows the site logo and clears any thumbnail, so only one image is set at a time.
            dragAndDropPanelModel.SessionInfoBitmapSource = dragAndDropItemModel.SessionInfo.DarkSkinsLogoBitmapSource;
            dragAndDropPanelModel.DropImage = null;
        }

        private void SetInformationAboutResolvedLinksDescription(DragAndDropItem dragAndDropItemModel)
        {
            string DropText;
            string imageURL;

            // A resolved item is expected to hold at least one description. The first one decides
            // between playlist text and single-item text.
            LinkDescription firstLinkDescriptionItem = dragAndDropItemModel.LinksDescription[0];

            if (firstLinkDescriptionItem.IsPlaylistItem)
            {
                // For a playlist, the first item's playlist title and thumbnail are shown, along
                // with the total number of descriptions.
                DropText = string.Format(PlaylistInfoTextFormat, firstLinkDescriptionItem.PlaylistTitle, dragAndDropItemModel.LinksDescription.Count.ToString());
                imageURL = firstLinkDescriptionItem.PlaylistThumbnailUrl;
            }
            else
            {
                DropText = string.Format(OneItemInfoTextFormat, dragAndDropItemModel.LinksDescription[0].FullTitle);
                imageURL = firstLinkDescriptionItem.ThumbnailUrl;
            }

            SetTextForDraggingPopup(DropText);
            // The thumbnail is loaded from its URL, and the site logo is cleared, the mirror of
            // SetInformationAboutSessionInfo.
            dragAndDropPanelModel.DropImage = ImageUtils.GetImageFromUrl(imageURL);
            dragAndDropPanelModel.SessionInfoBitmapSource = null;
        }

        private void CleanDraggingPopup()
        {
            SetTextForDraggingPopup(string.Empty);
            dragAndDropPanelModel.SessionInfoBitmapSource = null;
            dragAndDropPanelModel.DropImage = null;
        }

        private void SetTextForDraggingPopup(string text)
        {
            dragAndDropPanelModel.DropText = text;
            // Empty text closes the popup and any other text opens it. This is how
            // CleanDraggingPopup hides it.
            ChangePopupVisibility(!string.IsNullOrEmpty(text));
        }

        private void ChangePopupVisibility(bool makeVisible)
        {
            dragAndDropPanelModel.IsPanelOpen = makeVisible;
        }

        private void Popup_DragEnter(object sender, DragEventArgs e)
        {
            // Marking these handled keeps the popup's own drag events from reaching the panel's
            // handlers.
            e.Handled = true;
        }

        private void Popup_DragLeave(object sender, DragEventArgs e)
        {
            e.Handled = true;
        }

        #endregion Private Methods
    }
}
