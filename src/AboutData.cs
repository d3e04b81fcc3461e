using System;
using System.Windows;
using System.Windows.Media.Imaging;
using TormeraComponents;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Supplies the texts of the About box. Each text comes from a string resource, and a missing
    /// resource or a bad format string yields an empty text rather than an exception.
    /// </summary>
    public class AboutData
    {
        private string productName;

        public AboutData()
        {
            // The store check runs after this choice and replaces both the URL and the link text,
            // so it must stay second.
            string homeURL = TormeraInfo.Instance.IsVelmeDexVersion
                             ? @"http://www.velmedexcopy.com/faq/?section=radio_index.html"
                             : TormeraInfo.Instance.TormeraHomeURL;
            // Outside that variant the link text stays empty, so the HomeURLText getter falls back
            // to the URL string itself.
            HomeURLText = TormeraInfo.Instance.IsVelmeDexVersion ? "www.velmedexcopy.com" : string.Empty;

            if (TormeraInfo.Instance.IsWindowsStore)
            {
                if (LanguageSupport.IsCurrentLanguageGerman)
                {
                    homeURL     = @"https://www.microsoft.com/de-de/search?q=tormera";
                    HomeURLText = "Tormera Produkte";
                }
                else
                {
                    homeURL     = @"https://www.microsoft.com/en-us/search?q=tormera";
                    HomeURLText = "Tormera products";
                }
            }


            HomeURL = null;
            // A URL that does not parse leaves HomeURL null instead of failing the constructor.
            try
            {
                if (!String.IsNullOrEmpty(homeURL))
                    HomeURL = new Uri(homeURL);
            }
            catch (Exception)
            {
            }

            ReleaseNotesURL = null;
            productName = "";
            // Stays empty when no main window exists yet, and every text built from productName is
            // then empty as well.
            if (Application.Current != null &&
                Application.Current.MainWindow != null && Application.Current.MainWindow.Title != null)
            {
                productName = Application.Current.MainWindow.Title;
            }

            // Without an icon URI, CurrentAppLogo stays null.
            if (null != TormeraInfo.Instance.AppIconUri)
            {
                CurrentAppLogo = BitmapFrame.Create(TormeraInfo.Instance.AppIconUri);
            }
        }

        public BitmapSource CurrentAppLogo { get; set; }

        #region AboutData Properties

        private string aboutTitle = "";

        public string AboutTitle
        {
            get
            {
                // The value is cached only once it is non-empty. A missing resource or a failed
                // format is retried on every read.
                if (string.IsNullOrEmpty(aboutTitle))
                {
                    try
                    {
                        var s = getResOrEmpty("IDS_ABOUT_CAPTION");
                        if (!string.IsNullOrEmpty(s))
                        {
                            // The resource takes the product name as {0}. For example, "About {0}"
                            // with the title "Recorder" gives "About Recorder".
                            aboutTitle = string.Format(s, productName);
                        }
                        else
                        {
                            aboutTitle = productName;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return aboutTitle;
            }
        }

        public string FullProductName
        {
            get
            {
                // Store builds name the product after the active view, and unknown views get the
                // bare title. Other builds append the year to the window title.
                if (TormeraInfo.Instance.IsWindowsStore)
                {
                    switch (TormeraView.Instance.ActiveTormeraView)
                    {
                        case ManagedInterfaces.TormeraViewType.Musicrocket:
                            return "Tormera Musicrocket 2019";
                        case ManagedInterfaces.TormeraViewType.RadioTracker:
                            return "Tormera Radiotracker 2019";
                        case ManagedInterfaces.TormeraViewType.MusicZoom:
                            return "Tormera Music Zoom";
                        case ManagedInterfaces.TormeraViewType.RadioTV:
                            return "Tormera Internet TV Player";
                        default:
                            return productName;
                    }
                }
                return productName + " 2019";
            }
        }

        private string copyrightYear = "";

        public string CopyrightYear
        {
            get
            {
                // The current year is formatted in as {0} on the first successful read and then
                // cached. A value assigned through the setter takes precedence.
                if (string.IsNullOrEmpty(copyrightYear))
                {
                    var s = getResOrEmpty("IDS_ABOUT_COPYRIGHT_YEAR");
                    if (string.IsNullOrEmpty(s))
                        return "";
                    try
                    {
                        copyrightYear = string.Format(s, DateTime.Now.Year);
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
                return copyrightYear;
            }
            set { copyrightYear = value; }
        }

        private string copyrightCompany = "";

        public string CopyrightCompany
        {
            get
            {
                // An empty resource is not cached, so it is looked up again on the next read.
                if (string.IsNullOrEmpty(copyrightCompany))
                {
                    copyrightCompany = getResOrEmpty("IDS_ABOUT_COPYRIGHT_COMPANY");
                }
                return copyrightCompany;
            }
            set { copyrightCompany = value; }
        }

        private string copyrightLocation = "";

        public string CopyrightLocation
        {
            get
            {
                if (string.IsNullOrEmpty(copyrightLocation))
                {
                    copyrightLocation = getResOrEmpty("IDS_ABOUT_COPYRIGHT_LOCATION");
                }
                return copyrightLocation;
            }
            set { copyrightLocation = value; }
        }

        public Uri HomeURL { get; set; }

        private string homeURLText = "";

        public string HomeURLText
        {
            get
            {
                // Text assigned in the constructor wins. Otherwise the full URL is shown.
                if (string.IsNullOrEmpty(homeURLText) && HomeURL != null)
                    homeURLText = HomeURL.ToString();
                return homeURLText;
            }
            set { homeURLText = value; }
        }

        /// <summary>
        /// Versions, for use in the scrolling block
        /// </summary>
        public string BlockData
        {
            get
            {
                // Each line helper returns either "" or one line ending in "\n", so missing parts
                // drop out without leaving blank lines. The server version comes last with no
                // newline, and a null from it concatenates as empty.
                return GetLineVersionAndBuildDate()
                     + GetLineStreamingService()
                     + GetLineTormeraServer()
                     + getServerVersion();
            }
        }

        public Uri ReleaseNotesURL { get; set; }



        #endregion



        private string GetLineVersionAndBuildDate()
        {
            var s = getResOrEmpty("IDS_ABOUT_VERSION_AND_BUILD");
            if (string.IsNullOrEmpty(s))
                return "";
            string s2 = "";
            try
            {
                // The arguments are {0} app name, {1} version and {2} short build date. If
                // BuildDate does not convert to a date, the whole line is dropped.
                s2 = string.Format(s, MainWndStatus.Instance.AppNameForGui, TormeraInfo.Instance.AppVersion, Convert.ToDateTime(TormeraInfo.Instance.BuildDate)
                                       .ToShortDateString());
                s2 += "\n";
            }
            catch (Exception)
            {
            }
            return s2;
        }

        private string GetLineStreamingService()
        {
            var s = getResOrEmpty("IDS_ABOUT_CAPTURE_BACKEND_VERSION");
            if (string.IsNullOrEmpty(s))
                return "";
            // The line is left out when the capture backend version is unknown.
            if (string.IsNullOrEmpty(TormeraInfo.Instance.CaptureBackendVersion))
                return "";
            try
            {
                return string.Format(s, TormeraInfo.Instance.CaptureBackendVersion) + "\n";
            }
            catch (Exception)
            {
                return "";
            }
        }

        private string GetLineTormeraServer()
        {
            var s = getResOrEmpty("IDS_ABOUT_TORMERA_SERVER");
            if (string.IsNullOrEmpty(s))
                return "";
            var server = TormeraComponents.TormeraServerAPI.TormeraServerBaseAPI.GetCurrentSession()?.TormeraServer ?? "";
            server = server.Replace("http://", "");
            server = server.Replace("https://", "");
            try
            {
                return string.Format(s, server) + "\n";
            }
            catch (Exception)
            {
                return "";
            }
        }

        private string getServerVersion()
        {
            // This is null when there is no current session.
            return TormeraComponents.TormeraServerAPI.TormeraServerBaseAPI.GetCurrentSession()?.ServerVersion;
        }

        /// <summary>
        /// The resource lookup is given "" as its fallback.
        /// </summary>
        private string getResOrEmpty(string resName)
        {
            return GUIUtils.GetStringResource(resName, "");
        }
    }
}
