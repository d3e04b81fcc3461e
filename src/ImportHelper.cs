/*
 * Imports playlists and website text into the music library and the templist search flow. A
 * PlaylistImporter checks a link as it changes: playlist links are read through the playlist
 * plugins into a PhysicalTemplist, while other http(s) links are loaded in a hidden browser and
 * their visible text is kept. ImportAsync then either imports the whole templist behind a modal
 * waiting window, or opens the music tab with a TemplistProposal so tracks can be picked.
 * Cancellation tokens are tied to the business logic's CancelSearch and the plugin manager's
 * Abort, so cancelling stops the work underneath as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using SearchMusic;
using BelsaTra.Utils;
using TormeraComponents.Utils;
using MediaManager;
using BelsaTra.ArtistBrowser;
using Music;
using TormeraComponents.MM;
using TormeraComponents.Templist;
using System.Threading;
using CytaRo.Common;
using TormeraComponents;

namespace CytaRo
{
    class ImportHelper
    {
        /// <summary>
        /// Runs the search for every track of the templist while a modal waiting window is shown.
        /// When the search completes, it creates a new playlist with the templist's name and fills
        /// it.
        /// </summary>
        public static void ImportPlaylist(PhysicalTemplist templist)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            WaitingWindow waitingWindow = new WaitingWindow();
            // OK stops the search through the business logic but leaves the token untouched,
            // unlike Cancel.
            waitingWindow.OkClicked += (s, e) =>
            {
                TemplistBusinessLogic.Instance.CancelSearch();
            };
            waitingWindow.CancelClicked += (s, e) =>
            {
                // Cancelling the token also reaches CancelSearch through the registration in
                // GetSearchResultsAsync.
                cancellationTokenSource.Cancel();
                waitingWindow.Close();
            };
            waitingWindow.Text = string.Format(GUIUtils.GetStringResource("ImportPlayList_WaitingDialog_Text_StringFormat", "Importing playlist '{0}'"), templist.Name);
            GUIUtils.SetWindowOwner_MainWnd(waitingWindow);
            // The continuation is scheduled on the context captured here, the UI thread.
            // ShowDialog below runs a nested message loop, so the continuation runs while the
            // window is still open, and closing the window ends ShowDialog.
            GetSearchResultsAsync(templist, cancellationTokenSource.Token).ContinueWith(t =>
              {
                  // A faulted or cancelled search creates no playlist; the window is closed either
                  // way.
                  if (t.Exception == null && t.Status == TaskStatus.RanToCompletion)
                  {
                      var playlistsTabBL = MMHolder.PlaylistsTabBusinessLogic;
                      string playlistID = playlistsTabBL.CreateNewPlaylist(templist.Name);
                      // Each search item is flattened into plain results. For example, one
                      // SearchResultData plus one SearchTrackData holding three results adds four
                      // entries.
                      playlistsTabBL.AddToPlaylist(playlistID, t.Result.SelectMany(itm => GetSearchResults(itm)));
                  }

                  if (waitingWindow.IsVisible)
                  {
                      waitingWindow.Close();
                  }
              }, TaskScheduler.FromCurrentSynchronizationContext());
            waitingWindow.ShowDialog();
        }

        /// <summary>
        /// async void, so callers cannot await it or see its exceptions. A null templist does
        /// nothing; otherwise the templist is stored first and the track picker opens with its uid
        /// and plugin.
        /// </summary>
        public static async void SelectTracksToImport(PhysicalTemplist templist)
        {
            if (templist != null)
            {
                string templistUid = await TemplistBusinessLogic.Instance.CreateOrUpdateAsync(templist);
                // This goes to the private string-uid overload below.
                SelectTracksToImport(templistUid, templist.Name, templist.Plugin);
            }
        }

        /// <summary>
        /// Website text becomes a templist with no plugin, so the picker opens on the search tab
        /// rather than the playlist tab.
        /// </summary>
        public static async void ImportWebsite(string playlistName, string websiteText)
        {
            string templistUid = await TemplistBusinessLogic.Instance.ImportAsync(playlistName, websiteText);
            SelectTracksToImport(templistUid, playlistName);
        }

        /// <summary>
        /// Switches to the music tab and makes a proposal for the templist the main item. The
        /// sub-tab depends on whether a plugin is given: plugin imports show the playlist tab, and
        /// plugin-less ones (websites) show the search tab.
        /// </summary>
        static void SelectTracksToImport(string uid, string name, SearchPluginInfo plugin = null)
        {
            GUITabSelector.Instance.selectTab(ManagedInterfaces.TormeraTabViews.MusicTab);
            MusicBusinessLogic musicBL = MusicBusinessLogic.Instance;
            if (plugin != null)
            {
                musicBL.DataModel.SearchDataModel.IsPlaylistTabSelected = true;
            }
            else
            {
                musicBL.DataModel.SearchDataModel.IsSearchTabSelected = true;
            }
            musicBL.SetMainItem(new TemplistProposal(plugin?.Name, uid, name));
        }

        /// <summary>
        /// Any other item type yields nothing, so it is left out of the playlist.
        /// </summary>
        static IEnumerable<SearchResultData> GetSearchResults(SearchMusicItemBase searchMusicItem)
        {
            if (searchMusicItem is SearchResultData searchResultData)
            {
                yield return searchResultData;
            }
            else if (searchMusicItem is SearchTrackData searchTrack)
            {
                foreach (SearchResultData searchResult in searchTrack.SearchResults)
                {
                    yield return searchResult;
                }
            }
        }

        /// <summary>
        /// The token is hooked to CancelSearch before the templist is stored, so a cancel at any
        /// later point reaches the business logic. The same token is also passed to the search
        /// itself.
        /// </summary>
        static async Task<List<SearchMusicItemBase>> GetSearchResultsAsync(PhysicalTemplist templist, CancellationToken cancellationToken)
        {
            TemplistBusinessLogic businessLogic = TemplistBusinessLogic.Instance;
            cancellationToken.Register(() => businessLogic.CancelSearch());
            string templistUid = await businessLogic.CreateOrUpdateAsync(templist);
            return await businessLogic.GetSearchResultsAsync(templist.Plugin, templistUid, cancellationToken);
        }

        /// <summary>
        /// Checks the Spotify form first and the YouTube form second. It returns false with a null
        /// plugin when neither matches; playlistId then holds whatever the second check left, which
        /// may be null.
        /// </summary>
        static bool IsPlaylistLink(string link, out SearchPluginInfo plugin, out string playlistId)
        {
            plugin = null;
            if (SpotifyUtils.IsPlaylistLink(link, out playlistId))
            {
                plugin = TemplistBusinessLogic.PluginStore.Spotify;
            }
            else if (IsYoutubePlaylistLink(link, out playlistId))
            {
                plugin = TemplistBusinessLogic.PluginStore.Youtube;
            }
            return plugin != null;
        }

        static bool IsWebsiteLink(string link)
        {
            if (link.StartsWith("www."))
            {
                link = $"https://{link}";
            }
            return Uri.TryCreate(link, UriKind.Absolute, out Uri uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        static bool IsYoutubePlaylistLink(string link, out string playlistId)
        {
            if (link.StartsWith("youtube", StringComparison.OrdinalIgnoreCase))
            {
                link = $"https://www.{link}";
            }
            else if (link.StartsWith("www."))
            {
                link = $"https://{link}";
            }
            try
            {
                // A relative or malformed string makes new Uri throw, and the catch below turns
                // that into a null id and a false result.
                playlistId = System.Web.HttpUtility.ParseQueryString(new Uri(link).Query).Get("list");
            }
            catch (Exception)
            {
                playlistId = null;
            }
            return !string.IsNullOrEmpty(playlistId);
        }

        /// <summary>
        /// Cancelling the token aborts the plugin's work and makes this return null rather than
        /// throw. Null is also returned when no playlist info is found, when fetching the items
        /// cannot start, or when the plugin ends in any status other than READY.
        /// </summary>
        static async Task<PhysicalTemplist> GetTemplistAsync(SearchPluginInfo plugin,
            string playlistUrl, string playlistId, CancellationToken token = new CancellationToken())
        {
            var pplMan = TemplistBusinessLogic.PplMan;
            string pluginName = plugin.Name;
            token.Register(() => pplMan.Abort(pluginName));
            // Reading the playlist info is a blocking call, so it runs on the thread pool to keep
            // the caller's thread free.
            PluginPlaylists.PlaylistInfo playlistInfo = await Task.Run(() => GetPlaylistInfo(playlistUrl, playlistId, pluginName));
            if (playlistInfo != null && pplMan.GetPlaylistItems(pluginName, playlistUrl))
            {
                // Polls the plugin status every 10 ms while it is still working.
                while (true)
                {
                    if (token.IsCancellationRequested)
                    {
                        return null;
                    }
                    var status = pplMan.GetPluginStatus(pluginName);
                    if (status == PluginPlaylists.EPluginStatus.IN_WORK)
                    {
                        await Task.Delay(10);
                        continue;
                    }
                    if (status == PluginPlaylists.EPluginStatus.READY)
                    {
                        // A cancel that arrives after READY still discards the fetched items.
                        pplMan.FetchPlaylistItems(pluginName, out var itemsInfo);
                        if (itemsInfo != null && !token.IsCancellationRequested)
                        {
                            return new PhysicalTemplist(plugin, playlistInfo.Title
                                , itemsInfo.Select(t => PhysicalTrack.CreateFromTrackInfo(plugin, t)));
                        }
                    }
                    break;
                }
            }
            return null;
        }

        static PluginPlaylists.PlaylistInfo GetPlaylistInfo(string playlistUrl, string playlistId, string pluginName)
        {
            var pplMan = TemplistBusinessLogic.PplMan;
            pplMan.GetPlaylistInfo(pluginName, playlistUrl, playlistId, out var playlistInfo);
            return playlistInfo;
        }

        /// <summary>
        /// Loads the link in a browser control and returns the page body's innerText, or null when
        /// navigation or the script fails. Cancellation throws OperationCanceledException, and the
        /// browser and window are closed on every path.
        /// </summary>
        static async Task<string> GetTextOnlyWithChromium(string link, CancellationToken token)
        {
            TormeraWebBrowser webBrowser = new TormeraWebBrowser();
            // The window places the browser off screen and out of the taskbar, so the control is
            // hosted without being seen.
            Window window = new Window
            {
                Content = webBrowser,
                Width = 10,
                Height = 10,
                Left = -5000,
                Top = -5000,
                ShowInTaskbar = false,
            };
            window.Show();

            bool loading = true;
            bool error = false;
            // The second handler runs when navigation completes; it ends the wait loop below and
            // marks failures.
            webBrowser.SetNavigationHandlers(
                null,
                e =>
                {
                    loading = false;
                    if (!e.IsSuccess)
                    {
                        Logger.Instance().WriteLog(LogLevels.Error, $"Failed to GetTextOnlyWithChromium for '{link}': {e.WebErrorStatus}");
                        error = true;
                    }
                }
            );

            string resultHtml = null;
            try
            {
                webBrowser.NavigateTo(link);
                while (loading)
                {
                    // On cancel this throws while loading, and the finally below still closes the
                    // browser and window.
                    token.ThrowIfCancellationRequested();
                    await Task.Delay(10);
                }
                if (!error)
                {
                    resultHtml = await webBrowser.ExecuteScriptAsync("(function() { return document.body.innerText; })();");
                }
            }
            catch (OperationCanceledException)
            {
                // Rethrown here so the general catch below does not log a cancel and swallow it.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.Error, $"Cannot get document InnerText because of the next error: {ex.Message}");
            }
            finally
            {
                webBrowser.CloseBrowser();
                window.Close();
            }

            // This also covers a cancel that comes after loading, for example while the script
            // runs, so a late result is dropped.
            token.ThrowIfCancellationRequested();
            return resultHtml;
        }

        /// <summary>
        /// Bindable state for the import dialog. Setting Link starts a new check that replaces any
        /// running one, and ImportAsync later acts on the latest result.
        /// </summary>
        public class PlaylistImporter : ManagedInterfaces.BindableObject
        {
            /// <summary>
            /// Source of the check now running; it is null when no check is running. A newer check
            /// replaces it, and that is how older checks know to discard their results.
            /// </summary>
            CancellationTokenSource cancellationTokenSource;
            Task currentTask;
            string link;
            bool isWebsiteMode;
            bool isValidating;
            bool isValid;
            bool importWholePlaylist;

            public PhysicalTemplist Templist { get; private set; }

            public string WebsiteText { get; private set; }

            public string Link
            {
                get => link;
                set
                {
                    SetAndNotify(ref link, value);
                    // Only the latest task is kept, and ImportAsync awaits that one.
                    currentTask = CreatePlaylistAsync();
                }
            }

            public bool IsWebsiteMode { get => isWebsiteMode; set => SetAndNotify(ref isWebsiteMode, value); }

            public bool IsValidating { get => isValidating; set => SetAndNotify(ref isValidating, value); }

            public bool IsValid { get => isValid; set => SetAndNotify(ref isValid, value); }

            public bool ImportWholePlaylist { get => importWholePlaylist; set => SetAndNotify(ref importWholePlaylist, value); }

            async Task CreatePlaylistAsync()
            {
                // Stops the previous check; its own using block still disposes its source.
                cancellationTokenSource?.Cancel();
                IsValid = false;
                if (string.IsNullOrEmpty(link))
                {
                    return;
                }
                IsValidating = true;
                using (CancellationTokenSource currentCancellationTokenSource = new CancellationTokenSource())
                {
                    cancellationTokenSource = currentCancellationTokenSource;
                    CancellationToken token = currentCancellationTokenSource.Token;
                    PhysicalTemplist templist = null;
                    string websiteText = null;
                    try
                    {
                        if (IsPlaylistLink(link, out SearchPluginInfo plugin, out string playlistId))
                        {
                            // IsValid is set as soon as the link's form is recognised, before its
                            // content has been loaded.
                            IsValid = true;
                            IsWebsiteMode = false;
                            templist = await GetTemplistAsync(plugin, link, playlistId, token);
                        }
                        else if (IsWebsiteLink(link))
                        {
                            IsValid = true;
                            IsWebsiteMode = true;
                            websiteText = await GetTextOnlyWithChromium(link, token);
                        }
                    }
                    catch (OperationCanceledException) { }
                    catch (Exception ex)
                    {
                        Logger.Instance().WriteLog(LogLevels.Error, $"CreatePlaylistAsync error: {ex.Message}");
                    }
                    // Errors and cancels leave null results here, so ImportAsync does nothing for
                    // them.
                    // Only the check still held in the field writes results and clears the field.
                    if (cancellationTokenSource == currentCancellationTokenSource)
                    {
                        Templist = templist;
                        WebsiteText = websiteText;
                        IsValidating = false;
                        cancellationTokenSource = null;
                    }
                }
            }           

            /// <summary>
            /// Waits for the latest check, then imports from its results. The branch follows the
            /// website-mode flag, which the dialog can also set. In website mode the link itself
            /// becomes the playlist name. Outside it, the flag chooses between a whole-playlist
            /// import and the track picker. Without usable results, nothing happens.
            /// </summary>
            public async Task ImportAsync()
            {
                if (currentTask != null)
                {
                    await currentTask;
                }
                PhysicalTemplist currentTemplist = Templist;
                string websiteText = WebsiteText;
                if (isWebsiteMode && !string.IsNullOrEmpty(websiteText))
                {
                    ImportWebsite(Link, websiteText);
                }
                else if (!isWebsiteMode && currentTemplist != null)
                {
                    if (importWholePlaylist)
                    {
                        ImportPlaylist(currentTemplist);
                    }
                    else
                    {
                        SelectTracksToImport(currentTemplist);
                    }
                }
            }
        }
    }
}
