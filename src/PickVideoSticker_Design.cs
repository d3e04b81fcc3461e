/*
 * A bindable sticker that holds a collection of captured items and keeps FrontItem and HasOneItem
 * in step with it. The constructor subscribes to CollectionChanged before adding two items, so
 * each add runs the handler and raises change notifications for both properties. Position and lock
 * values are plain stored members that raise no notifications.
 */
using System.Runtime.CompilerServices;

using Capture;
using ManagedInterfaces;

namespace CytaRo
{
    // ------------------------------------------------------------------------
    // Class
    // ------------------------------------------------------------------------
    class PickVideoSticker_Design : BindableObject, Capture.IPickVideoSticker
    {        
        // --------------------------------------------------------------------
        // Data
        // --------------------------------------------------------------------        
        private double _top;
        private double _left;
        
        private bool _hasOneItem;
        private Capture.CapturedItem _frontItem;

        
        /// <summary>
        /// Created with the field, so the constructor can subscribe to it before any item is added.
        /// </summary>
        private Capture.CaptureSessionItemCollection _items = new CaptureSessionItemCollection();

        // --------------------------------------------------------------------
        // Construction
        // --------------------------------------------------------------------        
        public PickVideoSticker_Design()
        {              
            _top = 0;
            _left = 0;

            _hasOneItem = false;

           // Subscribing before the adds matters. After item1, the handler gives FrontItem item1
           // and HasOneItem true; after item2, FrontItem stays item1 and HasOneItem turns false.
           _items.CollectionChanged += _items_CollectionChanged;
                    
            CapturedItem item1 = new CapturedItem_Design(1, "The first item", SolneTor.ProcessingStateType.PreProcessing, "Rec 1.1MB");
            _items.Add(item1);

            CapturedItem item2 = new CapturedItem_Design(2, "The second item", SolneTor.ProcessingStateType.Recording, "Rec 1.2MB");
            _items.Add(item2);
        }

        // --------------------------------------------------------------------
        // Properties
        // --------------------------------------------------------------------
       
        #region IVideoSticker

        bool Capture.IVideoSticker.IsVisible { get; set; }

        public bool IsLocked { get; set; }

        /// <summary>
        /// Through the class this always reads true, while a caller holding an IVideoSticker
        /// reference reads and writes the separate stored flag above, which starts false.
        /// </summary>
        public bool IsVisible
        {
            get { return true; }
        }

        /// <summary>
        /// Left and Top store values without calling Notify, so bindings are not told when they
        /// change.
        /// </summary>
        public double Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public double Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public bool HasAutoHide
        {
            get { return false; }
        }

        #endregion
       

        public CaptureSessionItemCollection Items
        {
            get { return _items; }
        }

        public bool HasOneItem
        {
            get { return _hasOneItem; }
            set
            { 
                _hasOneItem = value;
                // The string must match the property name, or bindings miss the change.
                Notify("HasOneItem");
            }
        }

        public CapturedItem FrontItem
        {
            get { return _frontItem; }
            set
            {
                _frontItem = value;
                Notify("FrontItem");                
            }
        }

        #region Events

        // events
        public event IsVisibleChangedDelegate IsVisibleChanged;
        #endregion

        // ---------------------------------------------------------------
        // Event callback
        // ---------------------------------------------------------------
        private void _items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Runs on any kind of collection change; an empty collection gives FrontItem null and
            // HasOneItem false.
            FrontItem = _items.Count > 0 ? _items[0] : null;
            HasOneItem = _items.Count == 1;
        }
                
        public event LocationChangedDelegate LocationChanged;
    }
}
