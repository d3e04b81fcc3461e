/*
 * A dialog that gathers a channel name, stream URL, country and genre into the NewChannel bound as
 * its DataContext, then asks the business logic to test that channel. The Test button is enabled
 * only while the trimmed name and URL are both non-empty and no test is running. A click
 * subscribes a stored handler to OnTestFinished and starts the test. The finish handler
 * unsubscribes, and on success it keeps the reported channel and closes the dialog with a true
 * result. Closing the window unsubscribes the handler and cancels a test that is still running.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MusicTelevision;
using TormeraComponents;
using BelsaTra.Utils;
using BelsaTra.RSControls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AddChannel.xaml
    /// </summary>
    public partial class AddChannel : WPFWindow
    {
        /// <summary>
        /// Holds the channel reported by a successful test and stays null otherwise.
        /// </summary>
        public TelevisionChannel m_itcAddedChannel = null;

        private MusicTelevisionBusinessLogic businessLogic;
        public NewChannel newChannel = new NewChannel();
        /// <summary>
        /// Lets only the first finish event after each test start be handled. It is also set on
        /// close, so later events are ignored.
        /// </summary>
        bool bTestFinished = false;
        /// <summary>
        /// True while a test runs. It keeps the Test button disabled and tells the Closed handler
        /// to cancel the test.
        /// </summary>
        bool m_bIsTestingChannel = false;
        /// <summary>
        /// A single delegate instance is kept so that the same object can be added to
        /// OnTestFinished and later removed from it.
        /// </summary>
        EventHandler eventHandlerOnTestFinished = null;

        public AddChannel(MusicTelevisionBusinessLogic businessLogic)
        {
            InitializeComponent();
            DataContext = newChannel;

            // Fills the country and genre lists and creates eventHandlerOnTestFinished, which
            // btTest_Click relies on.
            SetBusinessLogic(businessLogic);

            txtError.Background = null; 

            btCancel.Click += new RoutedEventHandler(btCancel_Click);

            txtName.TextChanged += new TextChangedEventHandler(txtName_TextChanged);
            txtStream.TextChanged += new TextChangedEventHandler(txtStream_TextChanged);

            btTest.Click += new RoutedEventHandler(btTest_Click);

            Closed += new EventHandler(AddChannel_Closed);
            txtError.Visibility = Visibility.Collapsed;
        }

        void btTest_Click(object sender, RoutedEventArgs e)
        {
            bTestFinished = false;
            // Subscribed on each click and removed when a finish event is handled or the window
            // closes.
            businessLogic.OnTestFinished += eventHandlerOnTestFinished;
            txtError.Visibility = Visibility.Collapsed;
            try
            {
                // The Uri constructor throws on a malformed URL such as "abc". Control then goes
                // to the catch block before any test starts.
                Uri newURI = new Uri(newChannel.Url.Trim());
                m_bIsTestingChannel = true;
                CheckEnableTestButton();
                newChannel.Name = newChannel.Name.Trim();
                newChannel.Url = newChannel.Url.Trim();
                newChannel.CountryCode = cbCountry.SelectedValue.ToString();
                newChannel.Genre = cbGenre.SelectedValue.ToString();
                bool bIsTestingChannel = businessLogic.TestChannel(newChannel);
                // A false result means no test is running, so the flag is cleared and the button
                // is re-enabled at once.
                if (!bIsTestingChannel)
                {
                    m_bIsTestingChannel = false;
                    CheckEnableTestButton();
                }
            }
            catch (Exception) 
            {
                // Any exception shows the error text and relabels the button with the retry
                // resource.
                txtError.Visibility = Visibility.Visible;
                btTest.Content = GUIUtils.GetResource("MTV_ADDCHAN_RETRY", Resources);
                m_bIsTestingChannel = false;
                CheckEnableTestButton();
            }
        }

        void businessLogic_OnTestFinished(object sender, EventArgs e)
        {
            if (bTestFinished) return;
            bTestFinished = true;
            businessLogic.OnTestFinished -= eventHandlerOnTestFinished;
            m_bIsTestingChannel = false;
            // The sender carries the result: a TelevisionChannel means success, and any other
            // sender is treated as failure.
            TelevisionChannel ttc = sender as TelevisionChannel;
            if (ttc == null) 
            {
                txtError.Visibility = Visibility.Visible;
                btTest.Content = GUIUtils.GetResource("MTV_ADDCHAN_RETRY", Resources);
                CheckEnableTestButton();
            }
            else 
            {
                m_itcAddedChannel = ttc;
                // Setting DialogResult closes the dialog, which runs AddChannel_Closed.
                DialogResult = true;
            }
  
        }

        void CheckEnableTestButton()
        {
            // For example, a name of "  " trims to length 0, which disables the button.
            if (newChannel.Name.Trim().Length > 0 && newChannel.Url.Trim().Length > 0 && !m_bIsTestingChannel)
                btTest.IsEnabled = true;
            else
                btTest.IsEnabled = false;
        }

        void txtStream_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckEnableTestButton();
        }

        void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            CheckEnableTestButton();
        }

        void btCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        void SetBusinessLogic(MusicTelevisionBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
            // Adds the "00" entry to the shared dictionary only once, as the unknown-country
            // choice that is selected by default.
            if (!MusicTelevisionGlobals.Instance.CountryDictionary.ContainsKey("00")) 
                MusicTelevisionGlobals.Instance.CountryDictionary["00"] = GUIUtils.GetStringResource("MTV_ADDCHAN_UNKNOWN_COUNTRY");

            cbCountry.ItemsSource = MusicTelevisionGlobals.Instance.CountryDictionary;
            cbCountry.SelectedValue = "00";
            cbGenre.SelectedIndex = 0;

            eventHandlerOnTestFinished = new EventHandler(businessLogic_OnTestFinished);
        }

        void AddChannel_Closed(object sender, EventArgs e)
        {
            // Makes a finish event that arrives after closing return early.
            bTestFinished = true;
            if(eventHandlerOnTestFinished != null) 
                businessLogic.OnTestFinished -= eventHandlerOnTestFinished;
            // A test still in progress is cancelled so that it does not outlive the dialog.
            if (m_bIsTestingChannel)
                businessLogic.CancelChannelTest();
            
        }
    }
}
