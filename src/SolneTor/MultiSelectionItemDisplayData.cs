/*
 * Builds one display item that summarizes a list of selected items. The constructor collects each
 * field's distinct values into sets. A field whose items all agree takes the first item's value;
 * otherwise it gets a count text from the main window's resources, with English fallbacks. Whether
 * any item has DisplayAsFile decides which fields are summarized. Playback members delegate to the
 * first item, except IsPlaying, which checks every item.
 */
namespace SolneTor
{
    using System;
    using System.Collections.Generic;

    public class MultiSelectionItemDisplayData : ItemDisplayData
    {
        /// <summary>
        /// Holds the caller's list by reference. The constructor and several members index it at 0,
        /// so it must contain at least one item.
        /// </summary>
        private List<ItemDisplayData> itemsList;

        /// <summary>The selected items this summary stands for.</summary>
        public List<ItemDisplayData> ItemsList => itemsList;

        /// <summary>
        /// headlineSummaryTextKey names the main window resource that holds the noun for the
        /// headline and title counts; "items" is used when the key is missing.
        /// </summary>
        public MultiSelectionItemDisplayData(List<ItemDisplayData> selectedDisplayDataItems, String headlineSummaryTextKey)
        {
            this.itemsList = selectedDisplayDataItems;
            HashSet<string> artists = new HashSet<string>();
            HashSet<string> titles = new HashSet<string>();
            HashSet<string> albums = new HashSet<string>();
            HashSet<string> genres = new HashSet<string>();
            HashSet<int> years = new HashSet<int>();
            HashSet<int> bitrates = new HashSet<int>();
            HashSet<string> filenames = new HashSet<string>();
            HashSet<string> sourceTypes = new HashSet<string>();
            HashSet<string> countryCodes = new HashSet<string>();
			HashSet<System.Windows.Media.ImageSource> pictures = new HashSet<System.Windows.Media.ImageSource>();
            HashSet<string> artistAlbumKeys = new HashSet<String>();
            HashSet<string> sourceUrls = new HashSet<string>();

            // Starts as editable and not file-like. One non-editable item clears isEditable, and
            // one item with DisplayAsFile set turns DisplayAsFile on.
            this.isEditable = true;
			this.DisplayAsFile = false;

            foreach (ItemDisplayData item in this.itemsList)
            {
                artists.Add(item.Artist);
                titles.Add(item.Title);
                albums.Add(item.Album);
                genres.Add(item.Genre);
                years.Add(item.Year);
                bitrates.Add(item.Bitrate);
                // Null or empty filenames are skipped, so the filename count covers only items
                // that have one.
                if (!String.IsNullOrEmpty(item.FileName))
                {
                    filenames.Add(item.FileName);
                }
                sourceTypes.Add(item.MediaType);
                countryCodes.Add(item.CountryCode);
				pictures.Add(item.PrimaryPicture);
				sourceUrls.Add(item.SourceURL);

                String artist;
                // Null or empty artist and album become "" so they can be trimmed and lowercased.
                // For example, artist " Abba " and album "X" give the key "abba-x".
                if (String.IsNullOrEmpty(item.Artist))
                    artist = "";
                else
                    artist = item.Artist;

                String album;
                if (String.IsNullOrEmpty(item.Album))
                    album = "";
                else
                    album = item.Album;

                artistAlbumKeys.Add((artist.Trim().ToLower()) + "-" + (album.Trim().ToLower()));


                if (item.IsEditable == false)
                {
                    this.isEditable = false;
                }

				if ((bool)item.DisplayAsFile)
				{
					this.DisplayAsFile = true;
				}
            }

            // The edit-in-dialog setting comes from the first item only.
            this.isEditInDialogEnabled = this.itemsList[0].IsEditInDialogEnabled;

            // Each label is looked up in the main window's resources, falling back to an English
            // format. The {0} placeholder later receives a distinct-value count through
            // String.Format.
            String various = (System.Windows.Application.Current.MainWindow.Resources.Contains("MultiSelectionItemDisplayData_Various")) ? 
                System.Windows.Application.Current.MainWindow.Resources["MultiSelectionItemDisplayData_Various"] as String : "various";

            String summaryNFilenames = (System.Windows.Application.Current.MainWindow.Resources.Contains("MultiSelectionItemDisplayData_Summary_nFilenames")) ?
                System.Windows.Application.Current.MainWindow.Resources["MultiSelectionItemDisplayData_Summary_nFilenames"] as String : "{0} filenames";

            String summaryNArtists = (System.Windows.Application.Current.MainWindow.Resources.Contains("MultiSelectionItemDisplayData_Summary_nArtists")) ?
                System.Windows.Application.Current.MainWindow.Resources["MultiSelectionItemDisplayData_Summary_nArtists"] as String : "{0} artists";

            String summaryNTitles = (System.Windows.Application.Current.MainWindow.Resources.Contains("MultiSelectionItemDisplayData_Summary_nTitles")) ?
                System.Windows.Application.Current.MainWindow.Resources["MultiSelectionItemDisplayData_Summary_nTitles"] as String : "{0} titles";

            String summaryNAlbums = (System.Windows.Application.Current.MainWindow.Resources.Contains("MultiSelectionItemDisplayData_Summary_nAlbums")) ?
                System.Windows.Application.Current.MainWindow.Resources["MultiSelectionItemDisplayData_Summary_nAlbums"] as String : "{0} albums";

            String summaryNGenres = (System.Windows.Application.Current.MainWindow.Resources.Contains("MultiSelectionItemDisplayData_Summary_nGenres")) ?
                System.Windows.Application.Current.MainWindow.Resources["MultiSelectionItemDisplayData_Summary_nGenres"] as String : "{0} genres";

            String headlineSummaryTextValue = "items";
            if (System.Windows.Application.Current.MainWindow.Resources.Contains(headlineSummaryTextKey))
            {
                headlineSummaryTextValue = System.Windows.Application.Current.MainWindow.Resources[headlineSummaryTextKey] as String;
            }

            // A non-file summary gets only a count headline plus the fields that all items share.
            // For example, 3 items with the fallback noun give "3 items". Artist, title, album and
            // genre stay unset here.
            if (this.DisplayAsFile == false)
            {
                this.headline = this.itemsList.Count.ToString() + " " + headlineSummaryTextValue;

                // A set count of 1 means every item has the same value, so the first item's value
                // stands for all of them.
                if (bitrates.Count == 1)
                {
                    this.Bitrate = this.itemsList[0].Bitrate;
                }
                if (sourceTypes.Count == 1)
                {
                    this.MediaType = this.itemsList[0].MediaType;
                }

                if (countryCodes.Count == 1)
                {
                    this.CountryCode = this.itemsList[0].CountryCode;
                }

                if (pictures.Count == 1)
                {
                    this.PrimaryPicture = this.itemsList[0].PrimaryPicture;
                }
            }
            else
            {
                // With several distinct artists, podcast and episode summaries blank the artist.
                // Other summaries show a count, for example "4 artists" with the fallback format.
                if (artists.Count > 1)
                {
                    if ((headlineSummaryTextKey == "MultiSelectionItemDisplayData_Summary_Podcasts") || (headlineSummaryTextKey == "MultiSelectionItemDisplayData_Summary_Episodes"))
                        this.Artist = "";
                    else
                        this.Artist = String.Format(summaryNArtists, artists.Count);
                }
                else
                {
                    this.Artist = this.itemsList[0].Artist;
                }

                if (titles.Count == 1)
                {
                    this.Title = this.itemsList[0].Title;
                }
                else
                {
                    // Differing titles give the distinct title count followed by the headline
                    // noun, for example "5 items", rather than a "titles" format.
                    this.Title = titles.Count.ToString() + " " + headlineSummaryTextValue;
                }

                if (albums.Count > 1)
                {
                    this.Album = String.Format(summaryNAlbums, albums.Count);
                }
                else
                {
                    this.Album = this.itemsList[0].Album;
                }

                if (genres.Count > 1)
                {
                    this.Genre = String.Format(summaryNGenres, genres.Count);
                }
                else
                {
                    this.Genre = this.itemsList[0].Genre;
                }

                // Even a single distinct filename yields the count text instead of the name
                // itself.
                if (filenames.Count > 0)
                {
                    this.FileName = String.Format(summaryNFilenames, filenames.Count);
                }

                if (bitrates.Count == 1)
                {
                    this.Bitrate = this.itemsList[0].Bitrate;
                }
                if (sourceTypes.Count == 1)
                {
                    this.MediaType = this.itemsList[0].MediaType;
                }

                if (years.Count == 1)
                {
                    this.Year = this.itemsList[0].Year;
                }

                if (pictures.Count == 1)
                {
                    this.PrimaryPicture = this.itemsList[0].PrimaryPicture;
                }

				if (sourceUrls.Count == 1)
				{
					this.SourceURL = this.itemsList[0].SourceURL;
				}
			}

            // IsMultiSelection is set only for two or more items; a one-item list leaves it at its
            // default.
            if (this.itemsList.Count > 1)
            {
                this.IsMultiSelection = true;
			}
        }

        /// <summary>
        /// Uses the list's default equality for items.
        /// </summary>
        public Boolean Contains(ItemDisplayData item)
        {
            return this.itemsList.Contains(item);
        }

        /// <summary>
        /// The first selected item stands for the whole selection.
        /// </summary>
        public override ItemDisplayData getDisplayItem()
        {
            return this.itemsList[0];
        }

        public override GlobalPlayer.PlayableItem getPlayableItem()
        {
            return this.itemsList[0].getPlayableItem();
        }

        public override bool IsPlaying
        {
            get 
            {
                // Returns true as soon as any item reports that it is playing.
                foreach (ItemDisplayData item in this.itemsList)
                {
                    if (item.IsPlaying)
                    {
                        return true;
                    }
                }

                return false; 
            }
            set
            {
                
            }
        }

        public override bool CanStartPlay
        {
            // Only the first item decides whether playback can start.
            get { return this.itemsList[0].CanStartPlay; }
        }
    }
}
