/*
 * Empty spacer control whose width and height both follow the
 * distanceBetweenUnrelatedContent_Double resource dynamically, so they update when the resource
 * changes.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    public class UnrelatedControlsSeparator : Control
    {
        public UnrelatedControlsSeparator()
        {
            SetResourceReference(WidthProperty, "distanceBetweenUnrelatedContent_Double");
            SetResourceReference(HeightProperty, "distanceBetweenUnrelatedContent_Double");
        }
    }
}
