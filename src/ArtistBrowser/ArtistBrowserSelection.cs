/*
 * Holds the artist, album and track the user picked in the artist browser as bindable properties.
 * It can also compose them into a single search text.
 */
using ManagedInterfaces;

namespace CytaRo.ArtistBrowser
{
    /// <summary>
    /// This class holds information for the user selection from the ArtistBrowserWindow.
    /// </summary>
    class ArtistBrowserSelection : BindableObject
    {
        /// <summary>
        /// Each setter goes through SetAndNotify with the property name, so bindings see the
        /// change.
        /// </summary>
        public string Artist
        {
            get
            {
                return artist;
            }
            set
            {
                SetAndNotify(ref artist, value, "Artist");
            }
        }
        public string Album
        {
            get
            {
                return album;
            }
            set
            {
                SetAndNotify(ref album, value, "Album");
            }
        }
        public string Track
        {
            get
            {
                return track;
            }
            set
            {
                SetAndNotify(ref track, value, "Track");
            }
        }

        /// <summary>
        /// Prefers the album over the track and joins it to the artist. For example, artist "A" and
        /// album "B" give "A - B". An empty album with track "T" gives "A - T". With no album or
        /// track the artist alone is returned. Null values are treated the same as empty ones.
        /// </summary>
        public string getText()
        {
            string nameUsedInSearch;
            if (string.IsNullOrEmpty(album))
            {
                nameUsedInSearch = track;
            }
            else
            {
                nameUsedInSearch = album;
            }
            if (string.IsNullOrEmpty(nameUsedInSearch))
            {
                return artist;
            }
            else
            {
                if (string.IsNullOrEmpty(artist))
                {
                    return nameUsedInSearch;
                }
                else
                {
                    return artist + " - " + nameUsedInSearch;
                }
            }
        }


        /// <summary>
        /// Fields start as empty strings, but the setters can still store null.
        /// </summary>
        private string artist = string.Empty;
        private string album = string.Empty;
        private string track = string.Empty;
    }
}
