/*
 * Drives a download-items view through a resolve-items view model chosen by media type. Init must
 * run with a non-null data model before StartSearch, because StartSearch calls the view model
 * without a null check. StopSearch and the hyperlink handler tolerate a missing view model.
 */
using System.Windows;
using System.Windows.Navigation;
using TormeraCapture.Shared.Search.ViewModel;
using TormeraComponents.Utils;
using Capture;
using CytaRo.TabCapture.Shared.ViewModel;
using BelsaTra.Utils;
using System;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.Search
{
    /// <summary>
    /// Interaction logic for DownloadItemsControl.xaml
    /// </summary>
    public partial class DownloadItemsControl : UserControl
    {
        private ResolveItemsInfoViewModel resolveItemsInfo;

        public DownloadItemsControl()
        {
            InitializeComponent();
        }

        public void Init(bool isAudio, ICaptureDataModel captureDataModel, Action closeAction)
        {
            if (captureDataModel != null)
            {
                // Audio gets AudioResolveItemsInfoViewModel; video also receives the default
                // preferred resolution values. A null model leaves the previous view model and
                // DataContext unchanged.
                resolveItemsInfo = isAudio ? new AudioResolveItemsInfoViewModel(captureDataModel, closeAction) :
                    new VideoResolveItemsInfoViewModel(captureDataModel, closeAction, CytaRo.DownloadQuality.DefaultPreferredResolutionValues.Values);

                DataContext = resolveItemsInfo;
            }
        }

        public void StartSearch(string info, bool isAutodownload)
        {
            resolveItemsInfo.Start(info, isAutodownload);
        }

        public void StopSearch()
        {
            resolveItemsInfo?.Stop();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // An empty or missing search URL opens nothing, yet the event is still marked handled.
            string url = resolveItemsInfo?.ItemsInfo?.SearchUrl ?? string.Empty;
            if (!string.IsNullOrEmpty(url))
            {
                var uri = new Uri(url);
                BrowsingHelper.openUrl(uri.AbsoluteUri, false);
            }
            e.Handled = true;
        }
    }
}
