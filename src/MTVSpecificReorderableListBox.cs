using BelsaTra.RSControls;

namespace CytaRo
{
    /// <summary>
    /// The channel list of the music television view: a list box whose favourite channels the
    /// user can reorder by drag and drop.
    /// </summary>
    public class MTVSpecificReorderableListBox : WPFReorderableListBox
    {
    }
}
