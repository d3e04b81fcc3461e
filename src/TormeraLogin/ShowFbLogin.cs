using BelsaTra.Utils;
using System;
using System.Windows;


namespace CytaRo.TormeraLogin
{
    public class ShowFbLogin
    {
        /// <summary>
        /// Loaded once per process; when the resource is empty the expiry reason is never shown.
        /// </summary>
        static private String reasonToAppear_TokenExpired = String.Empty;

        static ShowFbLogin()
        {
            reasonToAppear_TokenExpired = (String)GUIUtils.GetStringResource("Facebook_LoginDialog_ReasonToAppear_AuthenticationExpired");
        }

        /// <summary>
        /// Returns the access token, or an empty string unless the dialog ends with OK. The browser
        /// session is ended in both cases.
        /// </summary>
        static public String GetFbAccessToken(String title, bool showTokenExpiredMessage)
        {
            FbLoginDialog l = new FbLoginDialog();
            l.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            l.Text = title;
            if ((showTokenExpiredMessage) && (!String.IsNullOrEmpty(reasonToAppear_TokenExpired)))
            {
                l.SetReasonToAppear(reasonToAppear_TokenExpired);
            }
            String result = String.Empty;
            if (l.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                result = l.AccessToken;
            }

            // We call this function with a dummy options - INTERNET_OPTION_END_BROWSER_SESSION
            // to end the SSO session. Otherwise, if the user doesn't close the app and logins
            // with a different user and the first user is remembered FB will log in with the
            // first one again.
            Wininet.InternetSetOption(IntPtr.Zero, Wininet.INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);

            return result;
        }


        public static void ShowErrorMessage(String message, String caption)
        {
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

    }
}
