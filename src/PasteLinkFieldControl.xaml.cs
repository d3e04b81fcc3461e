/*
 * Link input field that shows a paste button while the clipboard holds a link whose site supports
 * direct download. Clicking the button looks the link up on a background worker and, on the UI
 * thread, queues an audio download or downloads the selected video qualities, depending on the
 * tab. SetViewModelParameters must run first, because it supplies the data model and tab and
 * subscribes to clipboard changes. Every text change goes through PasteLinkChangedDelegate, which
 * syncs the inner text box with NormalText, raises InputTextChanged and cancels any pending
 * lookup, so a stale result is discarded.
 */
using TormeraComponents;
using Capture;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Utils;

namespace CytaRo
{
    public partial class PasteLinkFieldControl : UserControl
    {
        /// <summary>
        /// NONE until the first visibility change, ACTIVE while visible and INACTIVE after being
        /// hidden; only ACTIVE reacts to clipboard changes.
        /// </summary>
        private enum PasteControlState
        {
            NONE,
            ACTIVE,
            INACTIVE
        }

        /// <summary>
        /// Direct routing raises the event on this control only; the new text travels as the
        /// event's Source.
        /// </summary>
        public static readonly RoutedEvent InputTextChangedEvent =
            EventManager.RegisterRoutedEvent("InputTextChangedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(PasteLinkFieldControl));

        /// <summary>
        /// Defaults to an empty string, and its change callback pushes each new value into the
        /// inner text box.
        /// </summary>
        public static readonly DependencyProperty NormalTextProperty =
            DependencyProperty.Register("NormalText", typeof(string), typeof(PasteLinkFieldControl), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnNormalTextPropertyChanged)));

        /// <summary>
        /// Holds the latest lookup worker. Older workers are cancelled, and the DoWork dispatch
        /// tells them apart from the current one by comparing against this field.
        /// </summary>
        private BackgroundWorker informationGettingThread = null;
        private ICaptureDataModel dataModel = null;
        private TormeraTabs tab;
        private TextBoxTimerNotifier pasteLinkTimerNotifier;
        private LinkDescription linkDescription;
        private PasteControlState state = PasteControlState.NONE;
        /// <summary>
        /// Saved by StartWaitingAnimation so that StopWaitingAnimation can restore the button to
        /// exactly how it was, visible or collapsed.
        /// </summary>
        private Visibility pasteButtonVisibilityState;

        public PasteLinkFieldControl()
        {
            InitializeComponent();

            // The notifier watches the inner text box and reports its text through
            // PasteLinkChangedDelegate.
            pasteLinkTimerNotifier = new TextBoxTimerNotifier(inputField.TextBoxNormal, PasteLinkChangedDelegate);
        }

        public void SetViewModelParameters(ICaptureDataModel dataModel, TormeraTabs tab)
        {
            this.dataModel = dataModel;
            this.tab = tab;

            ClipboardViewer.Instance.OnClipboardDataChanged += ClipboardViewer_OnClipboardDataChanged;
        }

        #region Event

        public event RoutedEventHandler InputTextChanged
        {
            add { AddHandler(InputTextChangedEvent, value); }
            remove { RemoveHandler(InputTextChangedEvent, value); }
        }

        private static void OnNormalTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PasteLinkFieldControl normalTextBox = d as PasteLinkFieldControl;
            string newTextValue = e.NewValue as string;

            // Null values are ignored, and equal text is not written back, so the text box is not
            // rewritten when the value came from it.
            if (newTextValue != null && !normalTextBox.inputField.TextBoxNormal.Text.Equals(newTextValue))
            {
                normalTextBox.inputField.TextBoxNormal.Text = newTextValue;
            }
        }

        #endregion Event

        #region Public Properties

        public string NormalText
        {
            get { return (string)GetValue(NormalTextProperty); }
            set { SetValue(NormalTextProperty, value); }
        }

        #endregion Public Properties

        #region Logic

        private void ClipboardViewer_OnClipboardDataChanged(string dataText)
        {
            // Clipboard changes made while the control is hidden are skipped; becoming visible
            // rechecks the clipboard instead.
            if (state == PasteControlState.ACTIVE)
            {
                CheckClipboardContentForSupporting(dataText);
            }
        }

        /// <summary>
        /// Shows the button only when non-empty text yields a site hint key that supports direct
        /// download; empty text, an unknown site or any exception hides it.
        /// </summary>
        private void CheckClipboardContentForSupporting(string dataText)
        {
            try
            {
                if (!string.IsNullOrEmpty(dataText))
                {
                    string siteHintSourceKey = dataModel.DomainRecognizer.GetSiteHintSourceKey(dataText);
                    if (!string.IsNullOrEmpty(siteHintSourceKey) && dataModel.DomainRecognizer.IsDirectDownloadSupported(siteHintSourceKey))
                    {
                        ShowDownloadButton();
                        return;
                    }
                }

                HideDownloadButton();
            }
            catch (Exception)
            {
                HideDownloadButton();
            }
        }

        private void TryDownloadClipboardContent(string dataText)
        {
            try
            {
                // The animation starts before the worker; if starting the lookup throws, the
                // animation is stopped and the button restored.
                StartWaitingAnimation();
                CheckForOneClickDownload(dataText);
            }
            catch (Exception)
            {
                StopWaitingAnimation();
            }
        }

        private void ShowDownloadButton()
        {
            pasteBorder.Visibility = Visibility.Visible;
            pasteButton.Visibility = Visibility.Visible;
        }

        private void HideDownloadButton()
        {
            pasteButton.Visibility = Visibility.Collapsed;
            pasteBorder.Visibility = Visibility.Collapsed;
        }

        private void StartWaitingAnimation()
        {
            // Example: a visible button is collapsed while waiting and becomes visible again when
            // the wait ends.
            pasteButtonVisibilityState = pasteButton.Visibility;
            pasteButton.Visibility = Visibility.Collapsed;
            animationWaiting.isAnimated = true;
        }

        private void StopWaitingAnimation()
        {
            animationWaiting.isAnimated = false;
            pasteButton.Visibility = pasteButtonVisibilityState;
        }

        /// <summary>
        /// starts a thread that gets information about searchQuery.
        /// Cancels a previously started thread.
        /// </summary>
        /// <param name="searchQuery"> Search query </param>
        private void CheckForOneClickDownload(string searchQuery)
        {
            // if there is already a thread - cancel it
            if (informationGettingThread != null)
            {
                // CancelAsync only sets CancellationPending. The old worker keeps running, but its
                // result is dropped in the dispatched block of InformationGettingThread_DoWork.
                informationGettingThread.CancelAsync();
            }

            // A new worker is made for each lookup, so the old one can still be recognized as
            // stale.
            informationGettingThread = new BackgroundWorker();
            informationGettingThread.WorkerSupportsCancellation = true;
            informationGettingThread.DoWork += InformationGettingThread_DoWork;
            informationGettingThread.RunWorkerAsync(searchQuery);
        }

        /// <summary>
        /// This runs on a worker thread; its result is stored on the UI thread in the shared
        /// linkDescription field, which DownloadDefault then reads. Any tab other than audio or video
        /// yields null.
        /// </summary>
        private void InformationGettingThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string searchQuery = e.Argument as string;
            LinkDescription result = null;
            try
            {
                switch (tab)
                {
                    case TormeraTabs.audio:
                        result = dataModel.AudioDataModel.GetLinkDescription(searchQuery);
                        break;

                    case TormeraTabs.video:
                        result = dataModel.VideoDataModel.GetLinkDescription(searchQuery);
                        break;

                    default:
                        result = null;
                        break;
                }
            }
            catch (Exception)
            {
                result = null;
            }

            // The result is applied on the UI thread. A cancelled worker stops the animation only
            // if it is still the current one; a replaced worker leaves the animation to its
            // successor.
            UIDispatcher.BeginInvoke(() =>
            {
                if (worker.CancellationPending)
                {
                    if (worker == informationGettingThread)
                    {
                        StopWaitingAnimation();
                    }
                    return;
                }

                linkDescription = result;
                DownloadDefault(searchQuery);
            });
        }

        private void DownloadDefault(string searchQuery)
        {
            // A download starts only for a description with at least one alternative format on the
            // audio or video tab; otherwise the link is placed in the field as text.
            if (linkDescription != null && linkDescription.AlternativeQualityFormats != null && linkDescription.AlternativeQualityFormats.Count > 0 &&
                (tab == TormeraTabs.audio || tab == TormeraTabs.video))
            {
                if (tab == TormeraTabs.audio)
                {
                    // Audio queues the whole description. When there is no queue, nothing is
                    // queued, but the field is still cleared below.
                    if (dataModel.AudioDataModel.DownloadingQueue != null)
                    {
                        dataModel.AudioDataModel.DownloadingQueue.AddToQueue(linkDescription);
                    }
                }
                else
                {
                    // Video builds a quality selection model for the link's URL and downloads each
                    // quality item that comes back selected.
                    DownloadQualitySelectionViewModel tormeraDownloadItemViewModel = new CaptureDownloadQualitySelectionViewModel(
                        videoDataModel: dataModel.VideoDataModel,
                        conversionSettings: EncodingProfilesDataModel.Instance.ConversionSettings,
                        url: linkDescription.Url,
                        previewImage: null,
                        isYoutubeDL: false);
                    List<DownloadQualitySelectionViewModel.QualityItem> qualityItems = tormeraDownloadItemViewModel.GetQualityItemList(
                        linkDescription.AlternativeQualityFormats);
                    for (int i = 0; i < qualityItems.Count; i++)
                    {
                        if (qualityItems[i].IsSelected)
                        {
                            tormeraDownloadItemViewModel.DownloadItem(qualityItems[i]);
                        }
                    }
                }
                // After a download is started, the field is cleared and listeners receive an empty
                // text.
                PasteLinkChangedDelegate(string.Empty);
            }
            else
            {
                PasteLinkChangedDelegate(searchQuery);
            }

            // Runs on both branches, ending the wait started by TryDownloadClipboardContent.
            StopWaitingAnimation();
        }

        #endregion Logic

        #region Controls Events

        private void pasetButton_Click(object sender, RoutedEventArgs e)
        {
            // Reads the clipboard fresh at click time rather than reusing the text from the last
            // clipboard event.
            TryDownloadClipboardContent(ClipboardViewer.Instance.AskCurrentClipboardContent());
        }

        private void PasteLinkChangedDelegate(string newText)
        {
            // Only differing text is written, which avoids rewriting the text box with its own
            // value.
            if (!inputField.TextBoxNormal.Text.Equals(newText))
            {
                inputField.TextBoxNormal.Text = newText;
            }

            NormalText = newText;
            Raise_InputTextChanged(newText);
        }

        private void Raise_InputTextChanged(string text)
        {
            // if there is a thread that gets information about searchQuery - cancel it
            if (informationGettingThread != null)
            {
                // Any text change cancels a pending lookup, so its result is not applied after the
                // user has moved on.
                informationGettingThread.CancelAsync();
            }

            RoutedEventArgs newInputTextChangedEventArgs = new RoutedEventArgs(PasteLinkFieldControl.InputTextChangedEvent, text);
            this.RaiseEvent(newInputTextChangedEventArgs);
        }

        #endregion Controls Events

        private void pasteLinkFieldControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool isVisible = (bool)(sender as UserControl).IsVisible;

            // Clipboard changes were ignored while the control was hidden, so the clipboard is
            // checked once on becoming visible.
            if (isVisible && (state == PasteControlState.NONE || state == PasteControlState.INACTIVE))
            {
                CheckClipboardContentForSupporting(ClipboardViewer.Instance.AskCurrentClipboardContent());
            }

            // CheckClipboardContentForSupporting does not read state, so setting it after the
            // check does not change the result.
            state = isVisible ? PasteControlState.ACTIVE : PasteControlState.INACTIVE;
        }
    }
}
