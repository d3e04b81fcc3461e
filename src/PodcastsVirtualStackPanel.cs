/*
 * Shows podcast items at the three-line height and makes them the only keyboard-focusable items.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    class PodcastsVirtualStackPanel : KetEsHaromSor_VirtualStackPanel
    {
        protected override bool isThreeLinesItem(object o)
        {
            return o is Podcast.PodcastItem;
        }
    }
}
