/*
 * Cover image control that adds nothing to MoImageWithBackground.
 */
using CytaRo.MediaManager;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.ItemDisplay
{
    public class CoverControl : MoImageWithBackground
    {
        public CoverControl()
        {
        }
    }
}
