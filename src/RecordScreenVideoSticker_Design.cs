/*
 * A bindable sticker that creates one design area in its constructor and exposes it read-only
 * through Area. IsVisible and IsLocked are plain auto-properties that raise no notifications.
 */
using ManagedInterfaces;
using Capture;

namespace CytaRo
{
    // -------------------------------------------------------------
    // Class (just for the visual studio designer!)
    // -------------------------------------------------------------    
    class RecordScreenVideoSticker_Design : BindableObject, IRecordScreenVideoSticker
    {
        /// <summary>
        /// Typed as the interface, so the design area's explicit MinWidth and MinHeight are
        /// reachable through it.
        /// </summary>
        private IRecordScreenVideoArea _area;

        // -------------------------------------------------------------
        // Construction
        // -------------------------------------------------------------
        public RecordScreenVideoSticker_Design()
        {
            _area = new RecordScreenVideoArea_Design();
        }        
        
        // -------------------------------------------------------------
        // Properties
        // -------------------------------------------------------------
        #region Interface Design only

        public bool IsVisible { get; set; }
        public bool IsLocked { get; set; }
        /// <summary>
        /// Returns the same instance on every read; it is never replaced after construction.
        /// </summary>
        public IRecordScreenVideoArea Area { get { return _area; } }
        // events        
        public event IsVisibleChangedDelegate IsVisibleChanged;
        public event LocationChangedDelegate LocationChanged;
        #endregion        

    }
}
