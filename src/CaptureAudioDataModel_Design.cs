/*
 * Supplies design data for the audio capture views. The constructor installs the design config,
 * clears the session tags, makes the internet recording session active and adds three sample items
 * to FilteredItems. Each sample is in a different processing state: waiting, started and captured.
 * Every operation override does nothing or returns an empty string or null, so no capture,
 * download or filtering happens on this instance.
 */
using TormeraComponents;
using SolneTor;
using Capture;
using jData;
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace CytaRo
{
    /// <summary>
    /// To use the WPF designer the constructor must have no parameters
    /// </summary>
    public class CaptureAudioDataModel_Design : ICaptureAudioDataModel
    {
        /// <summary>
        /// Passes the given data model to the base constructor, so the base state exists before the
        /// properties below are set.
        /// </summary>
        public CaptureAudioDataModel_Design(ICaptureDataModel dataModel) : base(dataModel)
        {
            Config = new CaptureAudioConfig_Design();
            CurrentSessionTags = null;
            // Reads InternetRecordingAudioSession after base construction, so the active session
            // is whatever instance the base model created.
            ActiveSession = InternetRecordingAudioSession;
            IsNormalView = true;

            // Runs last, after Config and the view flags are set, so the added items appear with
            // that configuration.
            Design_AddItems();
        }

        /// <summary>
        /// Builds the sample items in ascending id order and adds each to FilteredItems right after
        /// setting it up, so the list shows them in that order.
        /// </summary>
        private void Design_AddItems()
        {
            CapturedItem item1 = new CapturedItem_Design(1, "Not started item", ProcessingStateType.WAITING_TO_START, "Rec 1.1MB");
            item1.CoreItem.SessionName = "Foo";
            item1.CoreItem.IsVideo = false;
            item1.CoreItem.IsVideoWindowValid = false;
            item1.CoreItem.Tags.Artist = "Artist 1";
            item1.CoreItem.Tags.Title = "Title 1";
            FilteredItems.Add(item1);

            CapturedItem item2 = new CapturedItem_Design(2, "Started item", ProcessingStateType.STARTED, "Rec 1.2MB");
            item1.CoreItem.SessionName = "Bar";
            item1.CoreItem.IsVideo = false;
            item2.CoreItem.IsVideoWindowValid = false;
            item1.CoreItem.Tags.Artist = "Artist 2";
            item1.CoreItem.Tags.Title = "Title 2";
            // BeginInit and EndInit group the property setup, so the image loads once from the
            // remote URI when EndInit runs.
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = new Uri(@"http://www.google.de/images/srpr/logo4w.png");
            bitmapImage.EndInit();
            // Only the started item gets a live thumbnail.
            item2.CoreItem.PreviewLiveThumbnail = bitmapImage;
            FilteredItems.Add(item2);

            CapturedItem item3 = new CapturedItem_Design(3, "Completed item", ProcessingStateType.CAPTURED, "Rec 1.3MB");
            item1.CoreItem.IsVideo = false;
            item1.CoreItem.SessionName = "Foobar";
            item1.CoreItem.Tags.Artist = "Artist 3";
            item1.CoreItem.Tags.Title = "Title 3";
            FilteredItems.Add(item3);
        }

        /// <summary>
        /// The lifecycle overrides are empty, so starting, stopping and cleanup have no effect on
        /// design data.
        /// </summary>
        public override void StartOperations()
        {
        }

        public override void StopOperations()
        {
        }

        public override void StopAll()
        {
        }

        public override void Cleanup()
        {
        }

        public override void setCurrentSessionTags(SessionTags value)
        {
        }

        public override void SetFilterText(string filterText)
        {
        }

        /// <summary>
        /// Returns an empty string, not null, for the problem report address.
        /// </summary>
        public override string getReportProblemUrl()
        {
            return String.Empty;
        }

        public override void setIsSessionTagsEnabled(bool value)
        {
        }

        public override void setIsSessionTagsActive(bool value)
        {
        }

        /// <summary>
        /// Callers get null here, not an empty dictionary.
        /// </summary>
        public override Dictionary<string, string> GetGenreDictionary()
        {
            return null;
        }

        public override void JoinItems(List<CapturedItem> items)
        {
        }

        public override void ApplyCurrentFilters()
        {
        }

        /// <summary>
        /// Returns null for both format and description lookups, so no link information is ever
        /// produced.
        /// </summary>
        public override List<AlternativeQualityFormat> GetLinkAlternativeQualityFormats(string url)
        {
            return null;
        }

        public override LinkDescription GetLinkDescription(string url)
        {
            return null;
        }

        public override void DownloadLink(string link, List<PrimaryAlternativeQualityFormat> alternativeQualityFormatList, bool asAudio, CapturedItem item)
        {
        }
    }
}
