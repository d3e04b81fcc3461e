/*
 * A toggle button that shows one search proposal in the search toolbar. Setting SearchProposal or
 * Icon recomputes the icon content and IsIconEffectVisible, but nothing is computed until a
 * proposal is present. The icon is chosen in this order: certain proposal types always use the
 * style's default, then an explicit Icon, then a placeholder resource for the type. The other
 * handlers refresh the dropdown items when the context menu opens, open the import dialog, close
 * the attached menu after a genre is picked, and update MainItemButton on mouse enter.
 */
using Microsoft.Win32;
using Music;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchToolbar_MainItem.xaml
    /// </summary>
    public partial class SearchToolbar_MainItem : WPFToggleButton
    {
        public SearchToolbar_MainItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SearchProposal and Icon share one change callback, so they can be set in either order;
        /// an Icon set first takes effect once the proposal arrives.
        /// </summary>
        public static readonly DependencyProperty SearchProposalProperty =
            DependencyProperty.Register("SearchProposal", typeof(SearchProposalItem), typeof(SearchToolbar_MainItem), new PropertyMetadata(null,
                (d, e) => (d as SearchToolbar_MainItem).OnPropertyChanged()));
        public SearchProposalItem SearchProposal
        {
            get
            {
                return (SearchProposalItem)GetValue(SearchProposalProperty);
            }
            set
            {
                SetValue(SearchProposalProperty, value);
            }
        }


        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(SearchToolbar_MainItem), new PropertyMetadata(null,
                (d, e) => (d as SearchToolbar_MainItem).OnPropertyChanged()));
        public object Icon
        {
            get
            {
                return GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public static readonly DependencyProperty IsIconEffectVisibleProperty =
            DependencyProperty.Register("IsIconEffectVisible", typeof(bool), typeof(SearchToolbar_MainItem));

        public bool IsIconEffectVisible
        {
            get
            {
                return (bool)GetValue(IsIconEffectVisibleProperty);
            }
            // The CLR setter is private, so within this class the value comes only from
            // OnPropertyChanged.
            private set
            {
                SetValue(IsIconEffectVisibleProperty, value);
            }
        }

        private void OnPropertyChanged()
        {
            if (SearchProposal == null)
            {
                return;
            }

            IconControl.Content = GetIconContent();
            IsIconEffectVisible = IsEffectVisible();
        }

        private object GetIconContent()
        {
            var item = SearchProposal;
            // This check comes before the Icon check, so these three types ignore any explicit
            // Icon and let the style supply the image.
            switch (item.SearchProposalType)
            {
                case SearchProposals.MusicServices:
                case SearchProposals.MyMusic_Network:
                case SearchProposals.MyMusic_Network_NoPlugins:
                    return null; // use the default image from the styles for these
            }
            if (Icon != null)
            {
                return Icon;
            }
            // Reached only when no Icon is set. Album types share the album placeholder and track
            // types share the track placeholder, while MyMusic_Harddisk and unlisted types return
            // null.
            switch (item.SearchProposalType)
            {
                case SearchProposals.Artist:
                    return GUIUtils.GetResource("ic_image_artist_none");
                case SearchProposals.Album:
                case SearchProposals.CD_Album:
                    return GUIUtils.GetResource("ic_image_album_none");
                case SearchProposals.Track:
                case SearchProposals.CD_Track:
                    return GUIUtils.GetResource("ic_track_placeholder");
                case SearchProposals.RadioStation:
                    return GUIUtils.GetResource("ic_radioStationPlaceholder");
                case SearchProposals.MyMusic_Harddisk:
                    return null; // use the default image from the styles for these
                default:
                    return null;
            }

        }

        private bool IsEffectVisible()
        {
            SearchProposals type = SearchProposal.SearchProposalType;
            // Compares members by their underlying enum values, so the result depends on the
            // declaration order of SearchProposals. It is true from MyMusic_Harddisk up to, but
            // not including, MusicServices, and for types strictly between MusicServices and
            // MyMusic_Network.
            if ((type >= SearchProposals.MyMusic_Harddisk && type < SearchProposals.MusicServices)
                || (type > SearchProposals.MusicServices && type < SearchProposals.MyMusic_Network))
            {
                return true;
            }
            return false;
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            MusicBusinessLogic.Instance.UpdateDropdownItems();
        }

        private void ImportItem_Click(object sender, RoutedEventArgs e)
        {
            // Only import data models open the dialog, and IsWebsite picks its mode before
            // ShowDialog opens it modally.
            var dataModel = (sender as FrameworkElement).DataContext as SearchProposalDropdownItemDataModel_Import;
            if (dataModel != null)
            {
                var dlg = new ImportPlaylistDialog();
                dlg.IsWebsiteMode = dataModel.IsWebsite;
                dlg.ShowDialog();
            }
        }

        private void GenreMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Closes the menu attached to this toggle button once a genre item is clicked.
            ContextMenu cm = ToggleButtonUtils.GetAttachedContextMenu(this);
            cm.IsOpen = false;
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            MainItemButton.UpdateMainItemButtonState();
        }
    }
}
