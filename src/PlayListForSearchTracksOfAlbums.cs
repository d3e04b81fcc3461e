/*
 * A search-results playlist whose rows are album groups and their tracks. Without the error flag,
 * next and previous skip past the current album and land on the first track of another album that
 * can start. With the flag, the ordinary row-by-row walk is used. Navigation needs at least two
 * rows.
 */
namespace CytaRo {
    using GlobalPlayer;
    using CytaRo;
    using System;
    using System.Linq;
    using TormeraComponents;
    using SearchMusic;
    using System.Windows.Controls;
    using SolneTor;
    using MOP;

    internal class PlayListForSearchTracksOfAlbums:PlayListForListBoxImpl {

        public PlayListForSearchTracksOfAlbums(string name,string multiSelectionSummaryTextKey, ListBox listBox ,ICustomLivePlayer customLivePlayer)
            : base(name, multiSelectionSummaryTextKey,listBox, customLivePlayer) {
        }

        protected override bool CanNextPrev { get { return listBox.Items.Count > 1; } }

        /// <summary>
        /// Converts the row at index, or returns null when the index is out of range.
        /// </summary>
        private PlayableItem getPlayableItemFromIndex(int index) {
            ItemCollection items = listBox.Items;
            if (items != null && 0 <= index && index < items.Count) {
                return convertToItemDisplayData(items[index]);
            }
            return null;
        }

        /*
         * determines whether the item before the given index can be played
         */
        private bool previousItemCanStartPlay(int index) {
            // Wraps, so index 0 checks the last row.
            int prevIndex = incrementOrDecrementIndex(index, false);
            return getPlayableItemFromIndex(prevIndex)?.CanStartPlay ?? false;
        }

        protected override int getNextOrPrevIndex(int currentIndex, bool next,bool playableOnly,bool withError) {
            if (!withError)
                return getIndexDifferentTrack(currentIndex, next);
            else
                return base.getNextOrPrevIndex(currentIndex, next,playableOnly, withError);
        }

        /// <summary>
        /// The current row's album is the row itself when it is a group, or else the parent group
        /// of its track; a row without one never matches. Rows are visited with wraparound for at
        /// most itemCount steps. Example: tracks at rows 0-3 with albums A, A, B, B, and A's
        /// results at rows 0 and 1 able to start; previous from row 3 skips row 2 (album B), then
        /// at row 1 finds album A and returns its first startable track, row 0.
        /// </summary>
        private int getIndexDifferentTrack(int indexCurrent, bool next) {
            int itemCount = listBox.Items.Count;
            if (itemCount == 0)
                return -1;

            PlayableItem playableItemCurrent = getPlayableItemFromIndex(indexCurrent);
            SearchMusicGroupBase currentItemParent = playableItemCurrent as SearchMusicGroupBase ??
                                                 (playableItemCurrent as SearchResultData)?.ParentGroup;
            int steps = 0;
            for (int index = incrementOrDecrementIndex(indexCurrent, next); index != indexCurrent && steps++ < itemCount; index = incrementOrDecrementIndex(index, next)) {
                PlayableItem playableItem = getPlayableItemFromIndex(index);
                if (playableItem?.CanStartPlay ?? false) {
                    SearchMusicGroupBase candidateItemParent = playableItem as SearchMusicGroupBase ??
                                                 (playableItem as SearchResultData)?.ParentGroup;

                    if (currentItemParent != null && candidateItemParent != null && !(currentItemParent.Equals(candidateItemParent))) {
                        var firstIndex = getFirstPlayableSearchResult(candidateItemParent);
                        if (firstIndex != -1)
                            return firstIndex;
                    }
                }
                //check if loop mode is NOT looped playback:
                if (GlobalPlayerControlsDataModel.Instance.LoopPlayState == LoopPlayMode.NONE && (!next && index == 0 || next && index == itemCount - 1))
                    return -1;
            }

            return -1;
        }

        /// <summary>
        /// Picks the group's startable result that sits earliest in the list and returns its row
        /// index; with none, getIndexOf(null) gives -1.
        /// </summary>
        private int getFirstPlayableSearchResult(SearchMusicGroupBase group) {
            var srdata = group.SearchResults.Where(i => i.CanStartPlay).OrderBy(i => getIndexOf(i)).FirstOrDefault();
            return getIndexOf(srdata);
        }
    }
}
