/*
 * Reduces a menu's related items to podcasts and episodes and sends its show command to the
 * podcasts tab. The RelatedItems setter turns a Podcast_LivingItemDisplayData, or each entry of a
 * MultiSelectionItemDisplayData, into its attached playing item. It keeps only PodcastItem and
 * EpisodeDetailItem values, and any other first element becomes an empty list. OnLoaded hides the
 * show command when the detail view already shows that podcast.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BelsaTra.RSControls;
using SolneTor;
using TormeraComponents;
using BelsaTra.Utils;
using GlobalPlayer;
using Podcast;
using ManagedInterfaces;

namespace CytaRo
{
    public class CommandMenuItemDisplayPodcasts : CommandMenuPodcasts
    {
        public CommandMenuItemDisplayPodcasts()
        {
            ItemType = null;
        }

        public override List<object> RelatedItems
        {
            get
            {
                return base.RelatedItems;
            }
            set
            {
                Podcast_LivingItemDisplayData data;
                // Only the first element decides the branch, so a list that starts with any other
                // type becomes empty even if later entries would match.
                if ((data = value.FirstOrDefault() as Podcast_LivingItemDisplayData) != null)
                {
                    PlayableItem item = data.AttachedTabPlayingItem;
                    if (item is PodcastItem || item is EpisodeDetailItem)
                        value = new List<object> { item };
                    else
                        value = new List<object>();
                }
                else
                {
                    MultiSelectionItemDisplayData dataMulti;
                    if ((dataMulti = value.FirstOrDefault() as MultiSelectionItemDisplayData) != null)
                    {
                        // The caller's list is cleared and refilled in place; a multi-selection
                        // with no podcast or episode leaves it empty.
                        value.Clear();
                        foreach (ItemDisplayData id in dataMulti.ItemsList)
                        {
                            PlayableItem item = id.AttachedTabPlayingItem;
                            if (item is PodcastItem || item is EpisodeDetailItem)
                                value.Add(item);
                        }
                    }
                    else
                        value = new List<object>();
                }
                base.RelatedItems = value;
            }
        }

        protected override void OnShowPodcast(PodcastItem podcast)
        {
            MainWnd.NavigateToItemFromOtherTab(TormeraTabViews.TabPodcasts, podcast);
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Without business logic the command visibility stays as base.OnLoaded left it.
            if (BusinessLogic == null)
                return;
            // The command is hidden only when all three hold: the podcasts tab is current, it is
            // in detail view, and that view holds the very object in FirstRelatedItem. The object
            // cast makes this a reference comparison.
            IsShowCommandVisible = !(MainWndStatus.Instance.CurrentTabSelection == TormeraTabViews.TabPodcasts && BusinessLogic.DataModel.IsPodcastDetailView
                && (object)BusinessLogic.DataModel.PodcastDetailView_Podcast == FirstRelatedItem);
        }
    }
}
