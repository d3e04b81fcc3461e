/*
 * Contract for playing a playable item and exposing its elements list box.
 */
using System.Windows.Controls;

namespace CytaRo
{
    public interface IItemPlayer
    {
        bool PlayItem(GlobalPlayer.IPlayable item);
        ListBox GetElementsListBox();
    }
}
