/*
 * A lookless control that only carries two bool dependency properties, ShowTrackNumber and
 * ShowArtist, for its template or style to read.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public class DuplicatesHeaderControl : Control
    {
        public bool ShowTrackNumber
        {
            get { return (bool)GetValue(ShowTrackNumberProperty); }
            set { SetValue(ShowTrackNumberProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so both flags default to false and a change runs no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty ShowTrackNumberProperty =
            DependencyProperty.Register("ShowTrackNumber", typeof(bool), typeof(DuplicatesHeaderControl));

        public bool ShowArtist
        {
            get { return (bool)GetValue(ShowArtistProperty); }
            set { SetValue(ShowArtistProperty, value); }
        }

        public static readonly DependencyProperty ShowArtistProperty =
            DependencyProperty.Register("ShowArtist", typeof(bool), typeof(DuplicatesHeaderControl));
    }
}
