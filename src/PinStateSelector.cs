/*
 * Maps the artist browser's pin state to a state index: 0 when unpinned, 1 when pinned.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using System.Collections.Generic;

namespace CytaRo
{
    public class PinStateSelector : IStateSelector
    {
        public NewArtistBrowser.ArtistBrowserUserControlDataModel DataModel { get; set; }

        public int GetStateIndex(List<object> relatedItems)
        {
            // With no DataModel neither comparison holds, so -1 is returned.
            if (DataModel?.IsPinned == false)
                return 0;
            else if (DataModel?.IsPinned == true)
                return 1;
            else
                return -1;
        }
    }
}
