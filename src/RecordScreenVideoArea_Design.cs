/*
 * Holds a fixed rectangle at position 10, 20 with size 100 by 200, plus minimums of 0, 0, 160 and
 * 100. Setters store values as given, with no clamping and no change notification.
 */
using Capture;
using ManagedInterfaces;

namespace CytaRo
{
    // -------------------------------------------------------------
    // Class
    // -------------------------------------------------------------
    class RecordScreenVideoArea_Design : BindableObject, IRecordScreenVideoArea
    { 
        /// <summary>
        /// Current bounds, changed only through the four setters below.
        /// </summary>
        private int _left;
        private int _top;
        private int _width;
        private int _height;

        /// <summary>
        /// Minimums are set only in the constructor; they have getters but no setters.
        /// </summary>
        private int _minLeft;
        private int _minTop;
        private int _minWidth;
        private int _minHeight;

        // -------------------------------------------------------------
        // Construction
        // -------------------------------------------------------------
        public RecordScreenVideoArea_Design()
        { 
            _left = 10;
            _top = 20;
            _width = 100;
            _height = 200;

            _minLeft = 0;
            _minTop = 0;
            _minWidth = 160;
            _minHeight = 100;
        }
                

        // -------------------------------------------------------------
        // Properties
        // -------------------------------------------------------------        
        public int Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public int Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public int MinLeft
        {
            get { return _minLeft; }
        }

        public int MinTop
        {
            get { return _minTop; }
        }

        /// <summary>
        /// Implemented explicitly, so MinWidth and MinHeight are readable only through an
        /// IRecordScreenVideoArea reference, unlike the public MinLeft and MinTop.
        /// </summary>
        int IRecordScreenVideoArea.MinWidth
        {
            get { return _minWidth; }
        }

        int IRecordScreenVideoArea.MinHeight
        {
            get { return _minHeight; }
        }

    }

}
