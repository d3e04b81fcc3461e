/*
 * Shows a website's favicon, or a two-letter text fallback, inside a templated control. Changing
 * IconUrl, WebsiteUrl or FaviconSize runs UpdateLocalPath. It first asks ImageCache for IconUrl,
 * and otherwise uses the nested CacheHelper, which downloads icons from Google's favicon service
 * into a local folder, remembers host-to-path results in memory and lets only one download per
 * host run at a time. A file that is found goes into LocalPath, and OnLocalPathChanged loads it
 * into the template's "Image" part once OnApplyTemplate has found that part.
 */
namespace CytaRo.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using TormeraComponents.Utils;
    using BelsaTra.Utils;
    using RSLogger;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Control based on a image control but handles favicons
    /// </summary>
    public class FaviconControl : Control
    {
        /// <summary>
        /// The "Image" element taken from the template in OnApplyTemplate; it is null until then,
        /// so OnLocalPathChanged skips loading until the template exists.
        /// </summary>
        private Image image;

        public static readonly DependencyProperty IconUrlProperty;
        public static readonly DependencyProperty WebsiteUrlProperty;
        public static readonly DependencyProperty FaviconSizeProperty;
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty TextTwoLettersProperty;
        public static readonly DependencyProperty LocalPathProperty;
        public static readonly DependencyProperty DisplayTypeProperty;

        public FaviconControl()
        {
        }

        static FaviconControl()
        {
            // Each change callback forwards to an instance method; IconUrl, WebsiteUrl and
            // FaviconSize all lead to UpdateLocalPath.
            IconUrlProperty = DependencyProperty.Register(
              "IconUrl",
              typeof(string),
              typeof(FaviconControl),
              new PropertyMetadata(
                null,
                (d, e) => { (d as FaviconControl).OnIconUrlChanged(); }));

            WebsiteUrlProperty = DependencyProperty.Register(
              "WebsiteUrl",
              typeof(string),
              typeof(FaviconControl),
              new PropertyMetadata(
                null,
                (d, e) => { (d as FaviconControl).OnWebsiteUrlChanged(); }));

            // The default of 48 matches the value CacheHelper.GetFaviconAsync substitutes for
            // sizes of zero or below.
            FaviconSizeProperty = DependencyProperty.Register(
              "FaviconSize",
              typeof(int),
              typeof(FaviconControl),
              new PropertyMetadata(
                48,
                (d, e) => { (d as FaviconControl).OnFaviconSizeChanged(); }));

            // No default value is given, so Text starts as null and ComputeShortText then falls
            // back to the WebsiteUrl host.
            TextProperty = DependencyProperty.Register(
              "Text",
              typeof(string),
              typeof(FaviconControl),
              new PropertyMetadata(
                (d, e) => { (d as FaviconControl).OnTextChanged(); }));

            // Has no change callback: it is an output written by OnTextChanged and
            // UpdateLocalPath.
            TextTwoLettersProperty = DependencyProperty.Register(
              "TextTwoLetters",
              typeof(string),
              typeof(FaviconControl));

            // Setting a path that does not exist on disk changes the property but leaves the shown
            // image as it was.
            LocalPathProperty = DependencyProperty.Register(
              "LocalPath",
              typeof(string),
              typeof(FaviconControl),
              new PropertyMetadata(
                (d, e) => { (d as FaviconControl).OnLocalPathChanged(); }));

            DisplayTypeProperty = DependencyProperty.Register(
              "DisplayType",
              typeof(EDisplayType),
              typeof(FaviconControl),
              new PropertyMetadata(EDisplayType.Small));

            // Points the default style lookup at this type, so a theme style keyed on
            // FaviconControl supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FaviconControl), new FrameworkPropertyMetadata(typeof(FaviconControl)));
        }

        public enum EDisplayType
        {
            Small,
            Large,
        }

        /// <summary>
        /// Uri to the favicon image.
        /// </summary>
        /// <value>
        /// The icon URL.
        /// </value>
        public string IconUrl
        {
            get { return (string)GetValue(IconUrlProperty); }
            set { SetValue(IconUrlProperty, value); }
        }
        private void OnIconUrlChanged()
        {
            UpdateLocalPath();
        }

        /// <summary>
        /// Website from which the favicon should be taken.
        /// </summary>
        /// <value>
        /// The website URL.
        /// </value>
        public string WebsiteUrl
        {
            get { return (string)GetValue(WebsiteUrlProperty); }
            set { SetValue(WebsiteUrlProperty, value); }
        }
        private void OnWebsiteUrlChanged()
        {
            UpdateLocalPath();
        }

        /// <summary>
        /// Size of the favicon, 48 by default.
        /// </summary>
        /// <value>
        /// The size of the favicon.
        /// </value>
        public int FaviconSize
        {
            get { return (int)GetValue(FaviconSizeProperty); }
            set { SetValue(FaviconSizeProperty, value); }
        }
        private void OnFaviconSizeChanged()
        {
            UpdateLocalPath();
        }

        /// <summary>
        /// Text shown in the image instead of icon.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        private void OnTextChanged()
        {
            // Recomputed on every Text change; WebsiteUrl changes reach it only through the
            // fallback branch of UpdateLocalPath.
            TextTwoLetters = ComputeShortText();
        }

        private string ComputeShortText()
        {
            var text = Text;

            if (string.IsNullOrEmpty(text))
            {
                text = CacheHelper.GetHost(WebsiteUrl) ?? "";
                if (text.StartsWith("www."))
                {
                    text = text.Substring(4);
                }
            }

            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            // Words are runs of letters and dots, so "Media Player" gives "Media" and "Player" and
            // the result "MP", while "example.com" stays one word and falls through to the next
            // rule.
            var words = System.Text.RegularExpressions.Regex.Matches(text, "[A-Za-z.]+");
            if (words.Count > 1)
            {
                return $"{words[0].Value[0]}{words[1].Value[0]}".ToUpper();
            }

            // A lower-case letter followed by an upper-case one marks a camel-case second word:
            // "YouTube" matches "uT", so the first character "Y" plus "T" gives "YT".
            var match = System.Text.RegularExpressions.Regex.Match(text, "[a-z][A-Z]");
            if (match.Success)
            {
                return $"{text[0]}{match.Value[1]}".ToUpper();
            }

            // As a last resort, the first two word characters anywhere are used: "example.com"
            // gives "EX" and "123" gives "12", while a single character such as "a" gives null.
            match = System.Text.RegularExpressions.Regex.Match(text, @"\w\w");
            if (match.Success)
            {
                return $"{match.Value}".ToUpper();
            }

            return null;
        }

        /// <summary>
        /// Contains two first characters of the text
        /// </summary>
        /// <value>
        /// The text two letters.
        /// </value>
        public string TextTwoLetters
        {
            get { return (string)GetValue(TextTwoLettersProperty); }
            set { SetValue(TextTwoLettersProperty, value); }
        }

        /// <summary>
        /// Shared by all instances: the first caller that reaches the fallback starts fetching the
        /// reference favicon, and later callers that see the task await it instead of starting
        /// another one; invalidFilePath holds the result that CacheHelper compares against.
        /// </summary>
        private static Task<string> invalidFileTask;
        private static string invalidFilePath;
        /// <summary>
        /// Resolves an image file for the current properties and stores it in LocalPath; when no
        /// file is found, LocalPath keeps its earlier value. It is started from change callbacks
        /// without being awaited, so each run sets LocalPath on its own whenever it finds a file.
        /// </summary>
        private async void UpdateLocalPath()
        {
            if (!string.IsNullOrEmpty(this.IconUrl)) //if IconUrl is defined, use it
            {
                // ImageCache is tried first, and only a path that exists on disk ends the method;
                // otherwise control falls through to the favicon service.
                var path = await ImageCache.Instance.GetImagePathAsync(this.IconUrl);
                if (File.Exists(path))
                {
                    this.LocalPath = path;
                    return;
                }
            }

            //use a fallback 
            this.TextTwoLetters = ComputeShortText();

            //Compute the path to the invalid file, so we can compare it later to testing file
            if (invalidFileTask != null)
            {
                // The reference file must be known before GetFaviconAsync runs, because
                // GetFaviconAsync compares each fetched icon's content against it to decide
                // whether to report no icon.
                await invalidFileTask;
            }
            else
            {
                // The reference is fetched at this control's current FaviconSize and is then
                // reused for every later call, whatever their size.
                invalidFileTask = CacheHelper.GetFaviconAsync("https://www.tormera123qwerty_Test.com", this.FaviconSize);
                invalidFilePath = await invalidFileTask;
            }

            // Uses IconUrl's host when IconUrl is set but ImageCache had no file, and WebsiteUrl's
            // host otherwise; a null result (no host, a reference match or an error) makes
            // File.Exists false, so LocalPath is left alone.
            var imgPath = await CacheHelper.GetFaviconAsync(string.IsNullOrEmpty(IconUrl) ? WebsiteUrl : IconUrl, this.FaviconSize);

            if (File.Exists(imgPath))
            {
                this.LocalPath = imgPath;
            }
        }

        /// <summary>
        /// Fully specified path to the local image
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string LocalPath
        {
            get { return (string)GetValue(LocalPathProperty); }
            set { SetValue(LocalPathProperty, value); }
        }
        private void OnLocalPathChanged()
        {
            // Before OnApplyTemplate there is no image to fill, and a path that does not exist is
            // skipped, so the current picture stays.
            if (image != null && File.Exists(LocalPath))
            {
                this.image.Source = ImageUtils.GetImageFromFile(LocalPath);
            }
        }

        public EDisplayType DisplayType
        {
            get { return (EDisplayType)GetValue(DisplayTypeProperty); }
            set { SetValue(DisplayTypeProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // LocalPath may already have been set before the template existed, so the image is
            // loaded here as soon as the part is found.
            var image = GetTemplateChild("Image") as Image;
            if (image != null)
            {
                this.image = image;
                OnLocalPathChanged();
            }
        }

        /// <summary>
        /// Static helper shared by all controls; its maps and lock live for the whole process.
        /// </summary>
        static class CacheHelper
        {
            private static readonly IRSLogger logger = RSLogManager.GetLogger("FaviconCache");
            /// <summary>
            /// Cache folder under local app data; files in it are named "{host}_{size}.png".
            /// </summary>
            private static readonly string cacheFolder = GlobalUtils.GetLocalAppDataFolder("Favicons", false);

            /// <summary>
            /// loadedIcons maps a lower-cased host to the path (or null) already returned for it,
            /// and downloadingTask maps a lower-cased host to the task of the call now fetching it;
            /// syncRoot guards both maps.
            /// </summary>
            private static readonly Dictionary<string, string> loadedIcons = new Dictionary<string, string>();
            private static readonly Dictionary<string, Task> downloadingTask = new Dictionary<string, Task>();
            private static readonly object syncRoot = new object();

            private static string getFaviconsRequestUri(string host, int size)
            {
                return $"https://www.google.com/s2/favicons?sz={size}&domain_url={host}";
            }

            /// <summary>
            /// Returns the local path of the favicon for the host of website at the given size, or
            /// null when there is no host, the file matches the reference icon, the request does
            /// not return OK, or any exception occurs.
            /// </summary>
            public static async Task<string> GetFaviconAsync(string website, int size)
            {
                if (size <= 0)
                {
                    size = 48;
                }

                var host = GetHost(website);
                if (string.IsNullOrEmpty(host))
                {
                    return null;
                }

                var download = new TaskCompletionSource<bool>();
                try
                {
                    var hostLow = host.ToLowerInvariant();
                    string path;
                    lock (syncRoot)
                    {
                        // The memory lookup uses the host alone, so once a host is resolved the
                        // same path, or null, is returned for any size.
                        if (loadedIcons.TryGetValue(hostLow, out path))
                        {
                            return path;
                        }
                    }

                    //start only one download
                    while (true)
                    {
                        // Each caller registers its own TaskCompletionSource task; if another call
                        // already holds the host, this one waits for it and then retries, so by
                        // the time it goes on, the earlier call's file is normally on disk.
                        Task task;
                        lock (syncRoot)
                        {
                            if (!downloadingTask.TryGetValue(hostLow, out task))
                            {
                                downloadingTask[hostLow] = download.Task;
                                break;
                            }
                        }
                        logger.Info("File is being downloaded");
                        await task;
                    }

                    // The file name keeps the host's original case, unlike the lower-cased map
                    // keys.
                    path = Path.Combine(cacheFolder, $"{host}_{size}.png");
                    var fileInfo = new FileInfo(path);

                    if (fileInfo.Exists)
                    {
                        // A file under 10 bytes, or one created more than 30 days ago, is deleted
                        // so that it is fetched again; for example, a file created 31 days ago
                        // gives TotalDays above 30 and is removed.
                        if (fileInfo.Length < 10 ||
                            (DateTime.Now - fileInfo.CreationTime).TotalDays > 30)
                        {
                            try
                            {
                                logger.Info("File is too old, trying to delete it");
                                fileInfo.Delete();
                            }
                            catch (Exception)
                            {
                                // If deleting fails, the old file still exists after Refresh and
                                // is returned below.
                                logger.Info($"Cannot delete the expired favicon for '{host}': '' {path}");
                            }
                        }
                    }

                    fileInfo.Refresh();
                    if (fileInfo.Exists)
                    {
                        if (File.Exists(FaviconControl.invalidFilePath))
                        {
                            // A cached file whose text content equals the reference file is
                            // treated as no icon, and that null is remembered in loadedIcons;
                            // until the reference file exists, this check is skipped.
                            if (File.ReadAllText(fileInfo.FullName) == File.ReadAllText(FaviconControl.invalidFilePath))
                            {
                                path = null;
                            }
                        }
                        lock (syncRoot)
                        {
                            loadedIcons[hostLow] = path;
                        }
                        return path;
                    }

                    logger.Info($"Downloading favicon for '{host}' to '{path}'");

                    //Cannot use simple DownloadFile to *.gif file - it downloads only first frame,
                    //so use a HttpResponseMassage
                    using (var http = new HttpClient())
                    {
                        // ConfigureAwait(false) lets the rest of the method continue off the UI
                        // thread, and nothing after it touches UI elements.
                        var response = await http.GetAsync(getFaviconsRequestUri(host, size)).ConfigureAwait(false);

                        //if there is no www. try without it
                        if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                            host.StartsWith("www."))
                        {
                            response = await http.GetAsync(getFaviconsRequestUri(host.Substring(4), size)).ConfigureAwait(false);
                        }

                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            using (var s = File.Open(path, FileMode.Create))
                            {
                                await response.Content.CopyToAsync(s).ConfigureAwait(false);
                            }
                            // The creation time is set explicitly because the 30-day expiry check
                            // reads it.
                            File.SetCreationTime(path, DateTime.Now);
                        }
                    }

                    fileInfo.Refresh();
                    if (fileInfo.Exists)
                    {
                        logger.Info($"Downloading finished for '{host}' to '{path}'. File length: {fileInfo.Length} bytes, Creation time: {fileInfo.CreationTime}");

                        //check if we have downloaded the invalid file
                        if (File.Exists(FaviconControl.invalidFilePath))
                        {
                            // The same reference comparison as for a cached file, so a freshly
                            // downloaded copy of the reference icon also becomes null.
                            if (File.ReadAllText(fileInfo.FullName) == File.ReadAllText(FaviconControl.invalidFilePath))
                            {
                                path = null;
                            }
                        }

                        lock (syncRoot)
                        {
                            loadedIcons[hostLow] = path;
                        }
                        return path;
                    }
                    // Reached when no OK response was written; this null is not stored in
                    // loadedIcons, so the next call for the host tries again.
                    logger.Error($"Cannot get the favicon for '{host}': Unknown error");
                    return null;
                }
                catch (Exception ex)
                {
                    logger.Error($"Cannot get the favicon for '{host}'\n{ExceptionHelper.GetExceptionMessage(ex, true)}");
                    return null;
                }
                finally
                {
                    lock (syncRoot)
                    {
                        // Removes the entry only if it still holds this call's own task, then
                        // completes that task so waiting callers resume; this runs on every path
                        // inside the try, including the early return from loadedIcons.
                        if (downloadingTask.TryGetValue(host.ToLowerInvariant(), out Task current) && current == download.Task)
                        {
                            downloadingTask.Remove(host.ToLowerInvariant());
                        }
                    }
                    download.TrySetResult(true);
                    logger.Info($"Finished to get favicon for {host}");
                }
            }

            /// <summary>
            /// Returns the host part of an absolute URL, or null for null, empty or unparsable
            /// input; a string with no scheme, such as "example.com", is not an absolute URI and
            /// ends in the catch.
            /// </summary>
            public static string GetHost(string website)
            {
                if (string.IsNullOrEmpty(website))
                {
                    return null;
                }

                try
                {
                    return new Uri(website).Host;
                }
                catch (Exception ex)
                {
                    logger.Error($"Cannot find host from webstite '{website}'", ex);
                    return null;
                }
            }
        }
    }
}
