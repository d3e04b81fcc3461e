/*
 * A WPF panel that takes text dragged onto it, usually a link, and hands it on for video capture.
 * While the text is over the panel, it previews the link and shows a popup beside the cursor with
 * a thumbnail and title, or a site logo and name. On drop, it sends either the resolved preview or
 * the raw text to a VideoDragAndDropItemProcessor, if source restrictions allow it. Everything is
 * wired in Init on the first usable DataContext, so the drag handlers need Init to have run first.
 * The panel's Z-index doubles as drag state. All drag entry points and the preview-completed
 * callback share one lock.
 */
using TormeraCapture;
using TormeraCapture.Shared;
using CytaRo.TabCapture.Video.Model.DragAndDrop;
using CytaRo.TabCapture.Video.ViewModel;
using CytaRo.TabCapture.Video.ViewModel.DownloadingQueue;
using Capture;
using GalaSoft.MvvmLight;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace CytaRo.TabCapture.Video.View.DragAndDrop
{
    public partial class DragAndDropCaptureVideoPanel : UserControl
    {
        /// <summary>
        /// Serializes the drag handlers with the previewer's completion callback, which is
        /// marshalled to the UI thread under this same lock.
        /// </summary>
        private object lockObject = new();

        /// <summary>
        /// Filled in the constructor from string resources and used with string.Format with one
        /// argument: a source or site name for progress, and a link title for one item.
        /// </summary>
        private readonly string ProgressInfoTextFormat = String.Empty;
        private readonly string OneItemInfoTextFormat = String.Empty;

        /// <summary>
        /// Created in Init and set as the popup's DataContext; the popup's image, text, offsets and
        /// open state are driven through it.
        /// </summary>
        private DragAndDropVideoPanelModel dragAndDropPanelModel;

        private ICaptureDataModel captureDataModel;
        private ICaptureVideoDataModel captureVideoDataModel;
        private VideoDownloadingQueueLinksPreviewer linksPreviewer;
        private Point position;

        public DragAndDropCaptureVideoPanel()
        {
            InitializeComponent();
            ProgressInfoTextFormat = GUIUtils.GetStringResource("CaptureVideo_DragAndDropPanel_ProgressInfo_Text");
            OneItemInfoTextFormat = GUIUtils.GetStringResource("CaptureVideo_DragAndDropPanel_OneItemInfo_Text");
        }

        /// <summary>
        /// If DataContext is not a CaptureVideoBaseViewModel, the cast yields null and Init does
        /// nothing, so this handler stays subscribed and retries on the next change.
        /// </summary>
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null)
            {
                Init(DataContext as CaptureVideoBaseViewModel);
            }
        }

        private void Init(CaptureVideoBaseViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                // Unsubscribing makes the wiring happen once, so later DataContext changes create
                // no second previewer or duplicate event subscriptions.
                DataContextChanged -= Control_DataContextChanged;

                captureDataModel = baseViewModel.CaptureDataModel;
                captureVideoDataModel = baseViewModel.CaptureVideoDataModel;
                dragAndDropPanelModel = new DragAndDropVideoPanelModel();
                linksPreviewer = new VideoDownloadingQueueLinksPreviewer(captureDataModel, captureVideoDataModel);
                linksPreviewer.OnPreviewerStarted += LinksPreviewer_OnPreviewerStarted;
                linksPreviewer.OnPreviewerCompleted += LinksPreviewer_OnPreviewerCompleted;
                draggingPopup.DataContext = dragAndDropPanelModel;
            }
        }

        /// <summary>
        /// The Z-index also serves as drag state: 1 while a link drag is over the panel and 0 after
        /// leave or drop; SetInformationAboutDragAndDropInfo reads it back.
        /// </summary>
        private void SetLayerLevel(int index)
        {
            SetValue(Panel.ZIndexProperty, index);
        }

        /// <summary>
        /// Entry point for drags first seen by another control. Internal "CaptureItemData" drags
        /// reach ControlDragEnter, which rejects them. Any other data only raises the panel to
        /// layer 1.
        /// </summary>
        public void OnExternalDragEnter(object sender, DragEventArgs e)
        {
            lock (lockObject)
            {
                if (e.Data.GetDataPresent("CaptureItemData"))
                {
                    ControlDragEnter(sender, e);
                }
                else
                {
                    SetLayerLevel(1);
                }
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
        /// Rejects internal "CaptureItemData" drags and any event not raised on the element named
        /// "dragAndDropGrid". DragLeave from that grid is always accepted; other events are
        /// accepted only when a key state or an effect is present. Accepted events are marked
        /// handled.
        /// </summary>
        private bool CanMakeDragAndDropOperation(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("CaptureItemData"))
            {
                return false;
            }

            if (e.OriginalSource is FrameworkElement element &&
                element.Name.Equals("dragAndDropGrid"))
            {
                if (e.RoutedEvent.Name.Equals("DragLeave"))
                {
                    e.Handled = true;
                    return true;
                }
                else if (e.KeyStates != DragDropKeyStates.None || e.Effects != DragDropEffects.None)
                {
                    e.Handled = true;
                    return true;
                }
            }

            return false;
        }

        private void ControlDragEnter(object sender, DragEventArgs e)
        {
            if (CanMakeDragAndDropOperation(sender, e))
            {
                SetLayerLevel(1);

                // Only text data starts a preview; the previewer's started and completed events
                // later fill the popup.
                if (e.Data.GetDataPresent(DataFormats.Text))
                {
                    e.Effects = DragDropEffects.None;
                    linksPreviewer.Start(e.Data.GetData(DataFormats.Text) as string);
                }
            }
        }

        private void ControlDrop(object sender, DragEventArgs e)
        {
            // Internal capture-item drags are ignored here as well.
            if (e.Data.GetDataPresent("CaptureItemData"))
            {
                return;
            }

            // Stops any preview in progress and clears the popup before the drop is processed.
            linksPreviewer.Stop();
            CleanDraggingPopup();

            var singleItemProcessor = new VideoDragAndDropItemProcessor(captureDataModel,
                captureVideoDataModel as CaptureVideoDataModelBase);
            var linkInfo = linksPreviewer.PreviewInfo;
            // A resolved preview gives its Info string and goes whole to Process. If there is no
            // preview (null) or it is unresolved, the raw dropped text is used and goes to Proces.
            // Either way, the restriction check sees that string.
            bool resolved = linkInfo?.IsResolved == true;
            string info = resolved ? linkInfo.Info : e.Data.GetData(DataFormats.Text) as string;
            // Setting layer 0 before processing makes a preview that completes after the drop
            // clear the popup instead of showing it.
            SetLayerLevel(0);

            if (TormeraCaptureCommunicator.Instance.AllowedBySourceRestrictions(false, info))
            {
                if (resolved)
                {
                    singleItemProcessor.Process(linksPreviewer.PreviewInfo);
                }
                else
                {
                    singleItemProcessor.Proces(info);
                }
            }
        }

        private void ControlDragOver(object sender, DragEventArgs e)
        {
            if (CanMakeDragAndDropOperation(sender, e) && dragAndDropPanelModel.IsPanelOpen)
            {
                position = e.GetPosition(dragAndDropGrid);
                // Keeps the popup 32 px to the right of the cursor while it is open; a cursor at
                // (100, 40) puts it at (132, 40).
                dragAndDropPanelModel.PopupHorizontalOffset = position.X + 32;
                dragAndDropPanelModel.PopupVerticalOffset = position.Y;
            }
        }

        private void ControlDragLeave(object sender, DragEventArgs e)
        {
            // Lowers the panel and cancels the preview so a result that arrives late is discarded.
            if (CanMakeDragAndDropOperation(sender, e))
            {
                SetLayerLevel(0);
                linksPreviewer.Stop();
            }
        }

        /// <summary>
        /// Runs synchronously on the UI thread. It clears both images and shows the progress text
        /// for the source, which opens the popup when that text is non-empty.
        /// </summary>
        private void LinksPreviewer_OnPreviewerStarted(string source)
        {
            UIDispatcher.Invoke(() =>
            {
                SetBitCoverInformation(null);
                SetCoverInformation(string.Empty);
                SetTextForDraggingPopup(string.Format(ProgressInfoTextFormat, source));
            });
        }

        private void LinksPreviewer_OnPreviewerCompleted(TormeraCapture.Shared.DownloadLinks.DragAndDropItem previewInfo)
        {
            lock (lockObject)
            {
                UIDispatcher.Invoke(() =>
                {
                    SetInformationAboutDragAndDropInfo(previewInfo);
                });
            }
        }

        private void SetInformationAboutDragAndDropInfo(TormeraCapture.Shared.DownloadLinks.DragAndDropItem previewInfo)
        {
            // Discards unresolved results and results that arrive once the panel is back at layer
            // 0, meaning the drag left or was dropped.
            if (!previewInfo.IsResolved || (int)GetValue(Panel.ZIndexProperty) == 0)
            {
                CleanDraggingPopup();
            }
            else
            {
                SetInformationAboutOneItem(previewInfo);
            }
        }

        /// <summary>
        /// Prefers the first link description if it is valid, showing its thumbnail and title.
        /// Otherwise it falls back to the session's site logo and site name. Without a session it
        /// clears only the images and leaves the text already shown.
        /// </summary>
        private void SetInformationAboutOneItem(TormeraCapture.Shared.DownloadLinks.DragAndDropItem previewInfo)
        {
            var link = previewInfo.LinksDescription.FirstOrDefault();

            if (link != null && TormeraCapture.Shared.DownloadLinks.LinksResolver.IsLinkDescriptionValid(link))
            {
                SetCoverInformation(link.ThumbnailUrl);
                SetTextForDraggingPopup(string.Format(OneItemInfoTextFormat, link.Title));
            }
            else
            {
                var sessionInfo = previewInfo.SessionInfo;

                if(sessionInfo != null)
                {
                    SetBitCoverInformation(sessionInfo.DarkSkinsLogoBitmapSource);
                    SetTextForDraggingPopup(string.Format(ProgressInfoTextFormat, sessionInfo.SiteName));
                }
                else
                {
                    SetBitCoverInformation(null);
                    SetCoverInformation(string.Empty);
                }
            }
        }

        private void SetBitCoverInformation(BitmapSource bitmapSource)
        {
            dragAndDropPanelModel.SiteHintDropImage = bitmapSource;
        }

        private void SetCoverInformation(string thumbnailUrl)
        {
            dragAndDropPanelModel.DropImage = ImageUtils.GetImageFromUrl(thumbnailUrl);
        }

        private void SetTextForDraggingPopup(string text)
        {
            dragAndDropPanelModel.DropText = text;
            // Popup visibility follows the text: empty or null text closes it.
            ChangePopupVisibility(!String.IsNullOrEmpty(text));
        }

        private void ChangePopupVisibility(bool makeVisible)
        {
            dragAndDropPanelModel.IsPanelOpen = makeVisible;
        }

        private void CleanDraggingPopup()
        {
            SetBitCoverInformation(null);
            SetCoverInformation(string.Empty);
            SetTextForDraggingPopup(string.Empty);
        }

        /// <summary>
        /// Marking drag events over the popup handled stops their routing there.
        /// </summary>
        private void Popup_DragEnter(object sender, DragEventArgs e)
        {
            e.Handled = true;
        }

        private void Popup_DragLeave(object sender, DragEventArgs e)
        {
            e.Handled = true;
        }
    }
}
