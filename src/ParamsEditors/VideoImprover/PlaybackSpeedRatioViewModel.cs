/*
 * Supplies the playback speed ratio choices 5, 10, 25, 50 and 100, and selects 100 on
 * construction.
 */
using ManagedInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.ParamsEditors.VideoImprover
{
    public class PlaybackSpeedRatioViewModel : BindableObject
    {
        /// <summary>
        /// Static, so every instance starts from the same list.
        /// </summary>
        private static List<int> speedRatioItems = new List<int>() { 5, 10, 25, 50, 100};
        private PlaybackSpeedRatioCollection playbackSpeedsItems = new PlaybackSpeedRatioCollection();
        public PlaybackSpeedRatioCollection PlaybackSpeedsItems
        {
            get => playbackSpeedsItems;
            set => SetAndNotify(ref playbackSpeedsItems, value);
        }

        public PlaybackSpeedRatioViewModel()
        {
            PlaybackSpeedsItems.SetAll(speedRatioItems);
            // 100 is in the list, so the selection never falls to the 0 that FirstOrDefault
            // returns when nothing matches.
            PlaybackSpeedsItems.Selected = PlaybackSpeedsItems.FirstOrDefault(i => i == 100);
        }
    }
}
