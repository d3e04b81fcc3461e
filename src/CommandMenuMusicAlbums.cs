/*
 * Adapts the music-tracks command menu for album lists: every item passes the filter, and only
 * selected list-box entries count as containers. When exactly one album is related, the menu works
 * on all loaded tracks and search results instead and switches its info text to the tracks format.
 * Changes to that collection trigger a delayed reset of the related items through the dispatcher.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using BelsaTra.RSControls.CommandMenuFramework;

using SearchMusic;

using BelsaTra.Utils;
using BelsaTra;

using TormeraComponents.Utils;

namespace CytaRo
{
    public class CommandMenuMusicAlbums : CommandMenuMusicTracks
   {
        class Filter : IItemFilter
        {
            public bool PassRelatedItems(List<object> items)
            {
                return true;
            }

            public bool PassItem(object item) => true;
        }

        public CommandMenuMusicAlbums()
        {
            ItemFilter = new Filter();
        }

        /// <summary>
        /// businessLogic must be a SearchMusicBusinessLogic, because the cast below fails for any
        /// other type.
        /// </summary>
        public override void Initialize(Wishlist.WishesAndSearchBusinessLogicBase businessLogic, PlayListForListBoxImpl playList)
        {
            base.Initialize(businessLogic, playList);

            ((SearchMusicBusinessLogic)businessLogic).DataModel.TracksAndSearchResults.CollectionChanged += (s, e) => { DelayHelper.Delay(0.1, UpdateRelatedItems); };
        }

        protected override bool PassItemContainer(FrameworkElement container)
        {
            return base.PassItemContainer(container) &&
                container is ListBoxItem && ((ListBoxItem)container).IsSelected;
        }

        static string tracksStringFormat = GUIUtils.GetStringResource("cmf_MultipleTracks_StringFormat");
        static string albumsStringFormat = GUIUtils.GetStringResource("cmf_MultipleAlbums_StringFormat");

        protected override List<object> ReplaceRelatedItems(List<object> originalRelatedItems)
        {
            // Example: one selected album with three loaded tracks gives those three tracks; two
            // albums, or one album with no tracks loaded, keep the original list with the albums
            // format.
            if (originalRelatedItems.Count == 1)
            {
                var joinedList = ((SearchMusicBusinessLogic)BusinessLogic).DataModel.TracksAndSearchResults.OfType<SearchMusicItemBase>().OfType<object>().ToList();
                if (joinedList.Any())
                {
                    ItemsInfoStringFormat = tracksStringFormat;
                    return joinedList;
                }
            }

            ItemsInfoStringFormat = albumsStringFormat;
            return originalRelatedItems;
        }

        void UpdateRelatedItems()
        {
            Dispatcher.BeginInvoke(() => { ResetRelatedItems(); });
        }
    }
}
