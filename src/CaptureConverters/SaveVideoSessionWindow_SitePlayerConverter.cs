/*
 * Describes the site and player of a capture session as text, built from exactly two values: the
 * session info and a player name. Browser sessions with a site name use SiteAndBrowser_TextFormat.
 * Browser sessions without a site name, and a missing session, show only the bound player name.
 * Other player types join the session's own site and player names and put the result into
 * Player_TextFormat.
 */
using System;
using System.Windows.Data;
using Capture;

namespace CytaRo.CaptureConverters
{
    public class SaveVideoSessionWindow_SitePlayerConverter : IMultiValueConverter
    {
        /// <summary>
        /// Single-placeholder format where {0} is the player text.
        /// </summary>
        public string Player_TextFormat
        { get; set; }

        /// <summary>
        /// {0} is the site name and {1} the player name.
        /// </summary>
        public string SiteAndBrowser_TextFormat
        { get; set; }

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strValue= string.Empty;

            // Any count other than two gives an empty string.
            if (values != null && values.Length == 2)
            {
                CaptureSessionInfo csi = values[0] as CaptureSessionInfo;
                string playerName = values[1] as string;

                if (csi != null)
                {
                    if (csi.PlayerType == SiteHintPlayerType.Browser)
                    {
                        string tmpSiteName = csi.SiteName;

                        if (string.IsNullOrEmpty(tmpSiteName))
                        {
                            strValue = string.Format(Player_TextFormat, playerName);
                        }
                        else
                        {
                            strValue = string.Format(SiteAndBrowser_TextFormat, tmpSiteName, playerName);
                        }
                    }
                    else
                    { 
                        // For non-browser players the bound name in values[1] is not used; a site
                        // "X" and a player "Y" become "X Y".
                        string tmpPlayerName=string.Format("{0} {1}", csi.SiteName, csi.PlayerName);
                        strValue = string.Format(Player_TextFormat, tmpPlayerName);
                    }
                }
                else
                {
                    // A missing or wrongly typed session still shows the bound player name, so
                    // values[1] alone is enough for a title.
                    strValue = string.Format(Player_TextFormat, playerName);
                }
            }

            return strValue;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("SaveVideoSessionWindow_SiteBrowserConverter ConvertBack not supported!");
        }
    }
}
