/*
 * Modal dialog that shares either a radio stream or a podcast on Facebook. Static entry points
 * skip null input, choose the share id, link id and radio flag, and show the dialog modally. The
 * constructor fills in the name, builds the displayed link, sets the localized title and hides the
 * link caption for the other kind. The Share button runs performShareOnFacebookAction
 * synchronously: it makes sure of a Facebook login, sends the server request and, on an
 * account-state warning, refreshes the server account with a new token and retries once. It then
 * shows either a success message or a generic failure message.
 */
using System.Windows;
using System.Security;
using System.Windows.Controls;

using BelsaTra.Utils;

namespace CytaRo
{
    public partial class ShareOnFacebookDialog : BelsaTra.RSControls.WPFWindow
    {
        /// <summary>
        /// A null station opens nothing; the stream item is passed to ShareRadioStream, which
        /// checks it for null again.
        /// </summary>
        static public void ShareRadioStationOrPodcast(TormeraComponents.AutoRipContext.RTListServerItem radioStation)
        {
            if(radioStation != null)
                ShareRadioStream(radioStation.StreamItem);
        }

        /// <summary>
        /// For podcasts the UID serves as both share id and link id, and isRadio is false, so
        /// podcast title, link caption and server call are used.
        /// </summary>
        static public void ShareRadioStationOrPodcast(Podcast.PodcastItem podcastItem)
        {
            if(podcastItem != null)
                new ShareOnFacebookDialog(podcastItem.Name, podcastItem.PodcastUID, podcastItem.PodcastUID, false).ShowDialog();            
        }
        
        /// <summary>
        /// Radio streams are shared by the numeric StreamID as a string but linked by StreamUID;
        /// ShowDialog blocks until the dialog closes.
        /// </summary>
        static private void ShareRadioStream(TormeraComponents.AutoRipContext.RTStreamItem streamItem)
        {
            if(streamItem != null)
                new ShareOnFacebookDialog(streamItem.StreamName, streamItem.StreamID.ToString(), streamItem.StreamUID, true).ShowDialog();
        }

        /// <summary>
        /// Set only in the constructor; selects the server call, the title resource and which link
        /// caption stays visible.
        /// </summary>
        private bool isRadio = false;
        private string id4Share = string.Empty; //<! podcastUID or streamID
        /// <summary>
        /// id4Share goes only to the server share request. id4LiveTormeraLink goes only into the
        /// displayed link.
        /// </summary>
        private ShareOnFacebookDialog(string stationName, string id4Share, string id4LiveTormeraLink, bool isRadio)
        {
            this.id4Share = id4Share;
            this.isRadio = isRadio;

            // Ties the dialog to the application's main window so it stays in front of it.
            this.Owner = System.Windows.Application.Current.MainWindow;

            // Named controls exist only after InitializeComponent, so every control setting below
            // has to follow this call.
            this.InitializeComponent();

            // display the station's name
            textBlockStationName.Text = stationName;

            // set custom link to share
            string normedName = BelsaTra.Utils.GenUtils.normalizeStationName4DirectLinks(stationName);
            // A name that normalizes to null or empty falls back to "share", so the link's last
            // path segment is never empty.
            if(string.IsNullOrEmpty(normedName))
                normedName = "share";

            // Link form is host/kind/linkId/name.html; e.g. a radio stream with UID abc whose name
            // normalizes to myfm ends in /radio/abc/myfm.html.
            textBoxLink2Share.Text = "http://live.radio-share.example/" + (isRadio ? "radio" : "podcast") + "/" + id4LiveTormeraLink + "/" + normedName + ".html";
            // The copy context menu is added only when its localized label exists.
            if(GUIUtils.ExistsResource("GenericCommand_Copy"))
                textBoxLink2Share.initContextMenu(GUIUtils.GetStringResource("GenericCommand_Copy"));

            if(isRadio)
            {
                // When the title resource is missing the title is left as it is.
                if(GUIUtils.ExistsResource("IDS_MENUITEM_SHARE_THIS_STATION"))
                    this.Title = GUIUtils.GetStringResource("IDS_MENUITEM_SHARE_THIS_STATION");

                // Hides the podcast caption; the podcast branch hides the radio caption instead.
                textBlockPodcastLink.Visibility = Visibility.Collapsed;
            }
            else
            {
                if(GUIUtils.ExistsResource("IDS_PODCASTS_MENUITEM_SHAREONFACEBOOK"))
                    this.Title = GUIUtils.GetStringResource("IDS_PODCASTS_MENUITEM_SHAREONFACEBOOK");

                textBlockRadioLink.Visibility = Visibility.Collapsed;
            }
        }

        private void showGenericFacebookFailureMessage()
        {
            // Without the localized text, an error is logged and a fixed English text is shown
            // instead.
            if(GUIUtils.ExistsResource("Facebook_Message_OperationFailed"))
                MessageBox.Show(GUIUtils.GetStringResource("Facebook_Message_OperationFailed"), this.Title);
            else
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Error in ShareOnFacebookDialog: missing resource string 'Facebook_Message_OperationFailed'");
                MessageBox.Show("Error!", this.Title);
            }
        }

        private void showSuccesfullFacebookOperationMessage()
        {
            // Same fallback as the failure message: log the missing resource and show a fixed
            // text.
            if(GUIUtils.ExistsResource("Facebook_Message_OperationSuccesfull"))
                MessageBox.Show(GUIUtils.GetStringResource("Facebook_Message_OperationSuccesfull"), this.Title);
            else
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Error in ShareOnFacebookDialog: missing resource string 'Facebook_Message_OperationSuccesfull'");
                MessageBox.Show("OK.", this.Title);
            }
        }

        private bool makeSureFbLogined()
        {
            // Delegates to the main window's login interface with this dialog and its title; false
            // means the share request is never sent.
            return MainWnd.TormeraLoginInterface.tryLoginWithFacebook(this.Title, this);
        }

        private TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType doShareRequest(string message)
        {
            // Both calls send id4Share and the user's message; the returned type decides which
            // message performShareOnFacebookAction shows.
            if(isRadio)
                return TormeraComponents.TormeraServerAPI.FacebookAPI.shareRadioStationOnFacebook(this.id4Share, message);
            else
                return TormeraComponents.TormeraServerAPI.FacebookAPI.sharePodcastOnFacebook(this.id4Share, message);
        }

        private void performShareOnFacebookAction(string message)
        {
            // Starts as ERROR_UNKNOWN, so a failed login ends in the failure message without any
            // server request.
            TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType shareResult = TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType.ERROR_UNKNOWN;

            if(makeSureFbLogined())
            {
                shareResult = doShareRequest(message);
                switch(shareResult)
                {
                    // For either account warning: fetch a token, update the server account, store
                    // the returned user name and temporary flag locally, then retry. An empty
                    // token or a non-OK update leaves the warning result, which ends as failure.
                    case TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType.WARNING_NOT_FB_TEMP_ACCOUNT: // local and server FB-Temp state are different!
                    case TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType.WARNING_NOT_FB_ACCOUNT:      // local and server FB state are different!
                        string token = TormeraComponents.CytaRoCallbacks.Action_GetFacebookAccessToken.Invoke("", true);
                        if(!string.IsNullOrEmpty(token))
                        {
                            TormeraComponents.TormeraServerAPI.FacebookAPI.UpdateAccountResponse response = TormeraComponents.TormeraServerAPI.FacebookAPI.updateAccount(token, false);
                            if(response.type == TormeraComponents.TormeraServerAPI.FacebookAPI.UpdateAccountResponseType.OK)
                            {
                                TormeraComponents.TormeraLoginDataModel.Instance.setFbLogin(response.fbUsername, response.isFbTemporaryAccount);
                                // Only this one retry is made; its result, whatever it is, decides
                                // the message shown.
                                shareResult = doShareRequest(message); // try #2
                            }
                        }
                        break;
                    // Only logged; the result is not OK, so the user sees the generic failure
                    // message.
                    case TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType.ERROR_FB_CONNECTION_NOT_FOUND: // local state is logged-in, but server has another opinion...
                        Logger.Instance().WriteLog(LogLevels.Error, "Server error! attempt to share on FB returned 'Connection not found', but Tormera internal state disagrees!");
                        break;
                    case TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType.OK:
                        break;
                    case TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType.ERROR_UNKNOWN:
                        break;
                }
            }

            // Every result other than OK, warnings included, shows the generic failure message.
            if(shareResult == TormeraComponents.TormeraServerAPI.FacebookAPI.ShareResponseType.OK)
                showSuccesfullFacebookOperationMessage ();
            else
                showGenericFacebookFailureMessage();
        }

        private void WPFButton_Share_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The share runs on the UI thread and ends with a modal message box, so the button is
            // re-enabled only after the user closes that message.
            buttonShare.IsEnabled = false;
            performShareOnFacebookAction(textBoxMessage2Share.NormalText);
            buttonShare.IsEnabled = true;
        }

        private void WPFButton_ToClipboard_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Copies the displayed link text, not the id sent to the server.
            Clipboard.SetText(textBoxLink2Share.Text); 
        }

        private void WPFButton_Close_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
