/*
 * Items control exposing a threshold count that the delete dialog hands to its view model.
 */
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public class DeleteFilesItemsControl : ItemsControl
    {
        public int ToggleListBehaviorMinItemCount { get; set; }
    }
}
