/*
 * Bindable state for a drop panel popup: its open flag, the text and image it shows, a
 * session-info bitmap, and the popup's horizontal and vertical offsets. Every setter goes through
 * the inherited SetAndNotify, so change handling lives in one base-class method.
 */
using ManagedInterfaces;
using System.Windows.Media.Imaging;

namespace CytaRo.TabCapture.Shared.Model.DragAndDrop
{
    public class DragAndDropPanelModel : BindableObject
    {
        /// <summary>
        /// The panel starts closed, the text starts empty rather than null, and both offsets start
        /// at zero.
        /// </summary>
        private bool isPanelOpen = false;
        private string dropText = string.Empty;
        /// <summary>
        /// Both bitmaps stay null until a caller assigns them, so anything reading them must cope
        /// with a missing image.
        /// </summary>
        private BitmapImage dropImage;
        private BitmapSource sessionInfoBitmapSource;
        private double popupHorizontalOffset;
        private double popupVerticalOffset;

        public bool IsPanelOpen
        {
            get => isPanelOpen;
            set => SetAndNotify(ref isPanelOpen, value);
        }

        public string DropText
        {
            get => dropText;
            set => SetAndNotify(ref dropText, value);
        }

        public BitmapImage DropImage
        {
            get => dropImage;
            set => SetAndNotify(ref dropImage, value);
        }

        public double PopupHorizontalOffset
        {
            get => popupHorizontalOffset;
            set => SetAndNotify(ref popupHorizontalOffset, value);

        }
        public double PopupVerticalOffset
        {
            get => popupVerticalOffset;
            set => SetAndNotify(ref popupVerticalOffset, value);

        }
        public BitmapSource SessionInfoBitmapSource
        {
            get => sessionInfoBitmapSource;
            set => SetAndNotify(ref sessionInfoBitmapSource, value);
        }
    }
}
