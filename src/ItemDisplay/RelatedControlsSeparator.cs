/*
 * Empty spacer control whose width and height both follow the distanceBetweenRelatedContent_Double
 * resource dynamically, so they update when the resource changes.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    public class RelatedControlsSeparator : Control
    {
        public RelatedControlsSeparator()
        {
            SetResourceReference(WidthProperty, "distanceBetweenRelatedContent_Double");
            SetResourceReference(HeightProperty, "distanceBetweenRelatedContent_Double");
        }
    }
}
