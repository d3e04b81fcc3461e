/*
 * Turns each tool-bar button click into a separate bubbling routed event raised with this control
 * as source. An ancestor such as the tab view can then handle NewPlaylist, CreatePlaylist,
 * ClonePlaylist, ImportPlaylist and ExportPlaylist without knowing the buttons. The events are
 * registered once through Register and exposed as CLR events over AddHandler and RemoveHandler.
 * The private click handlers are the ones the XAML attaches to the buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Tool bar of the playlists tab: raises one routed event per playlist command; the tab view
    /// handles them. The delete button's Click is wired by the tab view.
    /// </summary>
    public partial class PlaylistToolBarControl : UserControl
    {
        /// <summary>
        /// These static fields run once per type, before any instance exists. WPF throws if the
        /// same name is registered twice for this owner type, so each name must appear only once.
        /// </summary>
        public static readonly RoutedEvent NewPlaylistEvent = Register("NewPlaylist");
        public static readonly RoutedEvent CreatePlaylistEvent = Register("CreatePlaylist");
        public static readonly RoutedEvent ClonePlaylistEvent = Register("ClonePlaylist");
        public static readonly RoutedEvent ImportPlaylistEvent = Register("ImportPlaylist");
        public static readonly RoutedEvent ExportPlaylistEvent = Register("ExportPlaylist");

        /// <summary>
        /// Every event shares the RoutedEventHandler type and the Bubble strategy, so handlers
        /// receive plain RoutedEventArgs whose Source is the tool bar.
        /// </summary>
        static RoutedEvent Register(string name)
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PlaylistToolBarControl));
        }

        public event RoutedEventHandler NewPlaylist { add { AddHandler(NewPlaylistEvent, value); } remove { RemoveHandler(NewPlaylistEvent, value); } }
        public event RoutedEventHandler CreatePlaylist { add { AddHandler(CreatePlaylistEvent, value); } remove { RemoveHandler(CreatePlaylistEvent, value); } }
        public event RoutedEventHandler ClonePlaylist { add { AddHandler(ClonePlaylistEvent, value); } remove { RemoveHandler(ClonePlaylistEvent, value); } }
        public event RoutedEventHandler ImportPlaylist { add { AddHandler(ImportPlaylistEvent, value); } remove { RemoveHandler(ImportPlaylistEvent, value); } }
        public event RoutedEventHandler ExportPlaylist { add { AddHandler(ExportPlaylistEvent, value); } remove { RemoveHandler(ExportPlaylistEvent, value); } }

        public PlaylistToolBarControl()
        {
            InitializeComponent();
        }

        /// <summary>The tool bar keeps no business logic: the tab view handles its events.</summary>
        public void setMiniPlayerBusinessLogic(MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
        }

        /// <summary>
        /// The button's own Click is not marked handled, so it keeps bubbling too, and an ancestor
        /// can see both the Click and the playlist event.
        /// </summary>
        void newPlaylist_Click(object sender, RoutedEventArgs e) => RaiseEvent(new RoutedEventArgs(NewPlaylistEvent, this));
        void createPlaylist_Click(object sender, RoutedEventArgs e) => RaiseEvent(new RoutedEventArgs(CreatePlaylistEvent, this));
        void clonePlaylist_Click(object sender, RoutedEventArgs e) => RaiseEvent(new RoutedEventArgs(ClonePlaylistEvent, this));
        void importPlaylist_Click(object sender, RoutedEventArgs e) => RaiseEvent(new RoutedEventArgs(ImportPlaylistEvent, this));
        void exportPlaylist_Click(object sender, RoutedEventArgs e) => RaiseEvent(new RoutedEventArgs(ExportPlaylistEvent, this));
    }
}
