/*
 * Shows the details of one video link, looked up from the video sites factory's search query, and
 * lets the user download it or pick a quality. SetViewModelParameters must run first: it stores
 * the data model and view model that every later step reads, and it subscribes to the factory's
 * view-changed event. When the source view is hidden and a query is present, the lookup runs on a
 * BackgroundWorker. Its result comes back through UIDispatcher into linkDeskription, which then
 * decides the visible panels, the quality popup and the download buttons. A waiting animation runs
 * from the start of each lookup until its result is applied.
 */
namespace CytaRo
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using Capture;
    using BelsaTra.RSControls;
    using BelsaTra.Utils;

    /// <summary>
    /// Interaction logic for CaptureVideoDownloadingItemControl.xaml
    /// </summary>
    public partial class CaptureVideoDownloadingItemControl : UserControl
    {
        #region Public methods

        public CaptureVideoDownloadingItemControl()
        {
            this.InitializeComponent();
        }

        public void SetViewModelParameters(ICaptureDataModel dataModel, ChooseVideoSourceViewModel chooseSourceViewModel)
        {
            this.dataModel = dataModel;
            this.chooseSourceViewModel = chooseSourceViewModel;
            // From here on, hiding the source view with a non-empty query starts a lookup.
            this.chooseSourceViewModel.VideoSitesFactory.OnVideoSitesViewChanged += VideoSitesFactory_OnVideoSitesViewChanged; 
            this.DataContext = chooseSourceViewModel;
        }

        private void VideoSitesFactory_OnVideoSitesViewChanged(bool isSourceViewVisible, string targetSearchQuery, string targetSearchKey)
        {
            // Lookups start only after SetViewModelParameters, only when the source list is being
            // hidden, and only with a non-empty query; a null or empty query leaves the current
            // display as it is.
            if (!isSourceViewVisible && chooseSourceViewModel != null)
            {
                if (!string.IsNullOrEmpty(targetSearchQuery))
                {
                    this.GetDownloadingInformation(targetSearchQuery);
                }
            }
        }
        #endregion

        #region Private and protected methods

        /// <summary>
        /// Clear all fields in control
        /// </summary>
        private void ClearFields()
        {
            downloadingItemCover.Source = null;
            downloadingItemTitle.Text = String.Empty;
            downloadingItemUrl.Text = String.Empty;
        }

        private void GetDownloadingInformation(string url)
        {
            // Everything from the previous link is hidden and cleared first, so only the waiting
            // animation is visible while the new lookup runs.
            downloadingItemView.Visibility = System.Windows.Visibility.Hidden;
            chooseFormatButton.Visibility = System.Windows.Visibility.Hidden;
            downloadVideoButton.Visibility = System.Windows.Visibility.Hidden;
            corruptedLinkView.Visibility = System.Windows.Visibility.Hidden;
            this.ClearFields();

            // CancelAsync only raises the old worker's CancellationPending flag; that worker still
            // finishes its lookup, but the checks in its DoWork make it drop the result instead of
            // overwriting the newer one.
            if (informationGettingThread != null)
            {
                informationGettingThread.CancelAsync();
            }
            
            this.StartWaitingAnimation();

            // Each lookup gets a new worker, so its cancellation flag starts clear even though the
            // previous worker was cancelled.
            informationGettingThread = new BackgroundWorker() { WorkerSupportsCancellation = true };
            informationGettingThread.DoWork += informationGettingThread_DoWork;
            informationGettingThread.RunWorkerAsync();
        }

        private void StartWaitingAnimation()
        {
            animationWaiting.isAnimated = true;
        }

        private void StopWaitingAnimation()
        {
            animationWaiting.isAnimated = false;
        }

        /// <summary>
        /// Runs on the worker thread; the UI controls are touched only inside the dispatched
        /// callback.
        /// </summary>
        void informationGettingThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            LinkDescription description;
            try
            {
                // The query is read again from the factory here rather than taken from the url
                // argument of GetDownloadingInformation.
                description = this.dataModel.VideoDataModel.GetLinkDescription(chooseSourceViewModel.VideoSitesFactory.SearchQuery);
            }
            catch (Exception)
            {
                // Any exception from the lookup becomes a null description, which
                // SetInformationAboutDownloadingItem treats as nothing to show.
                description = null;
            }
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            // Cancellation is checked a second time on the UI side because a newer lookup can
            // start between the worker's check and the moment this callback runs; for example,
            // query A's result arriving after query B has started is discarded here.
            UIDispatcher.BeginInvoke(() =>
            {
                if (worker.CancellationPending)
                {
                    return;
                }
                linkDeskription = description;
                SetInformationAboutDownloadingItem();
            }); 
        }

        /// <summary>
        /// There are three outcomes. A null description or a null format list leaves every panel
        /// hidden. An empty list shows only corruptedLinkView. One or more formats shows the item
        /// view, both buttons, the thumbnail, the title and the URL. In every case the animation
        /// stops.
        /// </summary>
        private void SetInformationAboutDownloadingItem()
        {
            if (linkDeskription != null && linkDeskription.AlternativeQualityFormats != null)
            {
                if (linkDeskription.AlternativeQualityFormats.Count > 0)
                {
                    downloadingItemView.Visibility = System.Windows.Visibility.Visible;
                    downloadVideoButton.Visibility = System.Windows.Visibility.Visible;
                    chooseFormatButton.Visibility = System.Windows.Visibility.Visible;
                    // RelativeOrAbsolute lets the Uri accept a relative thumbnail string as well
                    // as an absolute one.
                    Uri uri = new Uri(linkDeskription.ThumbnailUrl, UriKind.RelativeOrAbsolute);
                    var bitmap = new BitmapImage(uri);  
                    this.downloadingItemCover.Source = bitmap;   
                    this.downloadingItemTitle.Text = linkDeskription.Title;
                    this.downloadingItemUrl.Text = linkDeskription.Url;
                }
                else
                {
                    corruptedLinkView.Visibility = System.Windows.Visibility.Visible;
                }

                // PrepareContextMenuWithFormats always needs incase we don't have successful download asynchronously! 
                this.PrepareContextMenuWithFormats();
            }

            this.StopWaitingAnimation();
        }

        /// <summary>
        ///  PrepareContextMenuWithFormats always needs incase we don't have successful download asynchronously! 
        /// </summary>
        private void PrepareContextMenuWithFormats()
        {
            // The quality view model is rebuilt on each call, which happens after every applied
            // lookup and on every press of chooseFormatButton; only the branch with at least one
            // format fills the popup with those formats.
            if (linkDeskription != null && linkDeskription.AlternativeQualityFormats != null && linkDeskription.AlternativeQualityFormats.Count > 0)
            {
                downloadQualitySelectionViewModel = new CaptureDownloadQualitySelectionViewModel(
                  this.dataModel.VideoDataModel, TormeraComponents.EncodingProfilesDataModel.Instance.ConversionSettings, 
                  linkDeskription.Url, null, false);

                popupDownloadQualitySelection.Init(downloadQualitySelectionViewModel, linkDeskription.AlternativeQualityFormats);
            }
            else
            {
                downloadQualitySelectionViewModel =  new CaptureDownloadQualitySelectionViewModel(
                   this.dataModel.VideoDataModel, TormeraComponents.EncodingProfilesDataModel.Instance.ConversionSettings, 
                   linkDeskription.Url, null, false);
            }
        }
        #endregion

        #region  Controllers events

        /// <summary>
        /// Preview handlers run before the button's own handling; on press the popup is rebuilt
        /// from the current description and opened with the button shown as checked.
        /// </summary>
        private void chooseFormatButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PrepareContextMenuWithFormats();
            this.chooseFormatButton.IsChecked = true;
            this.popupDownloadQualitySelection.Open();
        }

        /// <summary>
        /// Releasing the mouse closes the popup again, and the button is unchecked once the popup's
        /// Closed event fires.
        /// </summary>
        private void chooseFormatButton_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.chooseFormatButton.ReleaseMouseCapture();
            popupDownloadQualitySelection.Close();

            popupDownloadQualitySelection.Closed += (a, b) =>
            {
                this.chooseFormatButton.IsChecked = false;
            };
        }
       
        private void downloadVideoButton_Click(object sender, RoutedEventArgs e)
        {
            DownloadDefault();
        }

        #endregion

        #region LStart button нажата
        /// <summary>
        /// Click Logic
        /// </summary>
        private void DownloadDefault()
        {
            // Nothing happens without a description, a quality view model and a non-empty format
            // list. Otherwise every item marked as selected is downloaded, so one click can start
            // zero, one or several downloads.
            if (linkDeskription != null && downloadQualitySelectionViewModel != null)
            {
                if (linkDeskription.AlternativeQualityFormats != null && linkDeskription.AlternativeQualityFormats.Count > 0)
                {
                    System.Collections.Generic.List<DownloadQualitySelectionViewModel.QualityItem> qualityItemList = downloadQualitySelectionViewModel.GetQualityItemList(linkDeskription.AlternativeQualityFormats);
                    
                    for (int i = 0; i < qualityItemList.Count; i++)
                    {
                        if (qualityItemList[i].IsSelected)
                        {
                            downloadQualitySelectionViewModel.DownloadItem(qualityItemList[i]);
                        }
                    }
                }
            }
        }
        #endregion


        #region Cancel Download By Link button нажата

        /// <summary>
        /// This only clears the factory's search query; a lookup that is already running is not
        /// cancelled here.
        /// </summary>
        private void cancelDownloadByLinkButton_Click(object sender, RoutedEventArgs e)
        {
            chooseSourceViewModel.VideoSitesFactory.SearchQuery = String.Empty;
        }

        #endregion

        /// <summary>
        /// The last applied lookup result; it is null until a result arrives and also when the
        /// lookup failed. It is read by the display, popup and download code.
        /// </summary>
        private LinkDescription linkDeskription;
        private DownloadQualitySelectionViewModel downloadQualitySelectionViewModel;
        private ICaptureDataModel dataModel = null;
        private ChooseVideoSourceViewModel chooseSourceViewModel = null;
        /// <summary>
        /// The worker of the most recent lookup, kept so that the next lookup can cancel it.
        /// </summary>
        private BackgroundWorker informationGettingThread = null;
    }
}
