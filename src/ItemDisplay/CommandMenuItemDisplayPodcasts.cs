using TormeraComponents;
using SolneTor;
using ManagedInterfaces;
using Podcast;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CytaRo.ItemDisplay
{
    public class CommandMenuItemDisplayPodcasts : CommandMenuPodcasts
    {
        private string podcastUid;
        private bool isVideo;

        public CommandMenuItemDisplayPodcasts()
        {
            ItemType = null;
            //setting the item type to null means that our items list can be from a mix of types - only if the resulting filtered items list is only of podcast item types, the Podcast commands will show.
            Items.Remove(playStopCommandMenuItem); //this play/stop command will not work when run from the livingtile item display
        }

        /// <summary>
        /// Sets podcastUid and isVideo as a side effect; they keep their previous values when the
        /// input holds neither a podcast live display nor a selection containing a podcast item.
        /// </summary>
        protected override List<object> OnFilterRelatedItems(List<object> items)
        {
            if (items.FirstOrDefault() is Podcast_LivingItemDisplayData ittmDisplay)
            {
                podcastUid = ittmDisplay.PodcastUID;
                isVideo = ittmDisplay.IsVideo;

                // The UID is taken from the display even when its playing item is not a podcast
                // type and the list ends up empty.
                if (ittmDisplay.AttachedTabPlayingItem is PodcastItem || ittmDisplay.AttachedTabPlayingItem is EpisodeDetailItem)
                    items = new List<object> { ittmDisplay.AttachedTabPlayingItem };
                else
                    items = new List<object>();
            }
            else if (items.FirstOrDefault() is MultiSelectionItemDisplayData selectedDisplay)
            {
                // Clears and refills the caller's list in place instead of building a new one.
                items.Clear();
                foreach (var ittm in selectedDisplay.ItemsList)
                {
                    if (ittm.AttachedTabPlayingItem is Podcast.PodcastItem || ittm.AttachedTabPlayingItem is Podcast.EpisodeDetailItem)
                        items.Add(ittm.AttachedTabPlayingItem);
                }
                // The UID and video flag come from the first podcast item only; with none, the
                // earlier values stay.
                if (items.FirstOrDefault() is PodcastGUIItemBase pdc)
                {
                    podcastUid = pdc.PodcastUID;
                    isVideo = pdc.IsVideo;
                }
            }
            else items = new List<object>();

            // Evaluated here rather than on load because it depends on the UID captured during
            // filtering.
            IsShowCommandVisible = showShowCommand();

            return base.OnFilterRelatedItems(items);  //after this point all items must be of the same type for most commands in this menu to show/activate
        }

        protected override bool PassItemContainer(FrameworkElement container)
        {
            // Accepts every container without checking it.
            return true;
        }
        protected override void OnShowPodcast(PodcastItem podcast)
        {
            MainWndBase.NavigateToItemFromOtherTab(TormeraTabViews.Podcasts, podcast);
        }

        private bool showShowCommand()
        {
            // An empty UID always hides the show command.
            if (string.IsNullOrEmpty(podcastUid))
                return false;

            if (MainWndStatus.Instance.CurrentTabSelection == TormeraTabViews.Podcasts)
            {
                var model = PodcastBusinessLogic.Instance.DataModel;
                // Hidden only when the podcast detail view already shows this same podcast; on any
                // other tab it is shown.
                return !(model.IsPodcastDetailView && model.PodcastDetailView_Podcast.PodcastUID == podcastUid);
            }

            return true;
        }
    }
}
