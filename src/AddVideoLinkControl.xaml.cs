/*
 * A user control for adding a pasted video link. It watches the paste control's URL and enables
 * the Add button only when a URL is present, a data model has been set and the video feature is
 * enabled. On click it raises a direct routed event carrying the URL.
 */
using Capture;
using BelsaTra;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AddVideoLinkControl.xaml
    /// </summary>
    public partial class AddVideoLinkControl : UserControl
    {
        /// <summary>
        /// Direct routing means only handlers attached to this control itself receive the event.
        /// </summary>
        public static readonly RoutedEvent UrlAddedEvent = EventManager.RegisterRoutedEvent("UrlAddedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(AddVideoLinkControl));

        public AddVideoLinkControl()
        {
            InitializeComponent();
            EnableAddVideoLinkButtons(false);
        }

        private ICaptureDataModel dataModel = null;
        public void SetDataModel(ICaptureDataModel model)
        {
            dataModel = model;
            this.DataContext = this.dataModel.VideoDataModel;
        }

        public event RoutedEventHandler UrlAdded
        {
            add { AddHandler(UrlAddedEvent, value); }
            remove { RemoveHandler(UrlAddedEvent, value); }
        }

        private void Raise_UrlAdded(string url)
        {
            // The URL is passed as the event's source, so handlers read it from Source.
            var eventArg = new RoutedEventArgs(UrlAddedEvent, url);
            RaiseEvent(eventArg);
        }

        private void ctrlPasteVideoLink_UrlChanged(object sender, RoutedEventArgs e)
        {
            var url = this.ctrlPasteVideoLink.Url;
            this.EnableAddVideoLinkButtons(!string.IsNullOrEmpty(url));
        }

        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            var url = this.ctrlPasteVideoLink.Url;
            Raise_UrlAdded(url);
        }

        private void EnableAddVideoLinkButtons(bool enable)
        {
            // A non-empty URL still leaves the button disabled before SetDataModel is called.
            bool isVideoFeatureEnabled = (enable && this.dataModel != null && this.dataModel.VideoDataModel.IsFeatureEnabled);
            this.buttonAdd.IsEnabled = isVideoFeatureEnabled;
        }
    }
}
