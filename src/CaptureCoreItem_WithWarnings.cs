/*
 * Passes 0 to the base constructor, then feeds one fixed triple of values to
 * onVideoHookingFpsChanges, so the core item has hooking frame rate data from the start.
 */
using TormeraComponents;
using SolneTor;
using CaptureCore;

namespace CytaRo
{
    // -------------------------------------------------------------
    // Class (just for the visual studio designer!)
    // -------------------------------------------------------------
    public class CaptureCoreItem_WithWarnings : CaptureCoreItem
    {
        public CaptureCoreItem_WithWarnings() : base(0)
        {
            onVideoHookingFpsChanges(23.8, 15, 25);
        }        
    }
}
