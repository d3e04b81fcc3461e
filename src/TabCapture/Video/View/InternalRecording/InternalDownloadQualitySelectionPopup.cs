/*
 * A quality-selection popup for internal recording, bound once to an
 * InternalVideoRecordingViewModel taken from its DataContext. Each time it opens, it reloads the
 * qualities of the preview panel's current link, deferred through the dispatcher. Downloads go to
 * that panel's quality-selection model.
 */
using TormeraCapture.Shared.DownloadLinks;
using Capture;
using BelsaTra.Utils;
using System;
using System.Windows;

namespace CytaRo.TabCapture.Video.View.InternalRecording
{
    public class InternalDownloadQualitySelectionPopup : DownloadQualitySelectionPopup
    {
        private InternalVideoRecordingViewModel internalRecordingViewModel;

        public InternalDownloadQualitySelectionPopup()
        {
            DataContextChanged += Control_DataContextChanged;
        }

        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Binds only to an InternalVideoRecordingViewModel, then unsubscribes so that the
            // Opened hook is added just once.
            if (DataContext is InternalVideoRecordingViewModel recordingViewModel)
            {
                internalRecordingViewModel = recordingViewModel;
                DataContextChanged -= Control_DataContextChanged;
                Opened += DownloadQualitySelectionPopup_Opened;
            }
        }

        private void DownloadQualitySelectionPopup_Opened(object sender, EventArgs e)
        {
            // Deferred with BeginInvoke so the reload runs after the Opened event has finished.
            UIDispatcher.BeginInvoke(() =>
            {
                OpenPopup();
            });
        }

        /// <summary>
        /// The owner argument is unused. The popup fills only when there is a non-empty link URL
        /// and a current recording item; both lists are cleared first, then loaded from the link's
        /// alternative formats for the current item id.
        /// </summary>
        public override void OpenPopup(UIElement owner = null)
        {
            var linkDescription = internalRecordingViewModel.PreviewPanel.ActualLinkDescription;
            string url = linkDescription?.Url ?? String.Empty;
            var item = internalRecordingViewModel.ActiveVideoSession?.CurrentRecordingItem ?? null;
            qualitySelectionViewModel = internalRecordingViewModel.PreviewPanel.QualitySelection;


            if (!String.IsNullOrEmpty(url) &&
                item != null)
            {
                listBoxNoQualityItems.ItemsSource = null;
                listBoxQualityItems.ItemsSource = null;
                IsOpen = true;
                StaysOpen = false;
                SetNewQualitySelectionData(qualitySelectionViewModel.CurrentItemId, linkDescription.AlternativeQualityFormats);
            }
        }

        protected override void DownloadQualityItem(QualityItem qualityItem, string? languageId)
        {
            // No download without a quality item and a non-empty current item id; null goes as the
            // second argument.
            if (qualityItem != null && 
                !String.IsNullOrEmpty(qualitySelectionViewModel.CurrentItemId))
            {
                qualitySelectionViewModel.DownloadItem(qualityItem, null, languageId);
            }
        }
    }
}
