/*
 * Mutable data holder for one drag-and-drop item: a text field, plus link and link-description
 * lists that start empty rather than null, an optional session info and two status flags.
 */
using Capture;
using System.Collections.Generic;

namespace CytaRo.TabCapture.Shared.Model.DragAndDrop
{
    public class DragAndDropItemModel
    {
        public string DragAndDropInfo { get; set; } = string.Empty;
        public List<string> DragAndDropLinks { get; set; } = new List<string>();
        public List<LinkDescription> DragAndDropLinksDescription { get; set; } = new List<LinkDescription>();
        public SiteSessionInfo? DragAndDropSiteSessionInfo { get; set; }
        public bool SessionInfoFound { get; set; }
        public bool LinksDescriptionResolved { get; set; }
    }
}
