/*
 * Extends the shared drag-and-drop panel model with one image property, SiteHintDropImage. Its
 * setter goes through SetAndNotify rather than assigning the field directly.
 */
using System.Windows.Media.Imaging;
using CytaRo.TabCapture.Shared.Model.DragAndDrop;

namespace CytaRo.TabCapture.Video.Model.DragAndDrop
{
    public class DragAndDropVideoPanelModel : DragAndDropPanelModel
    {
        #region Public properties

        BitmapSource siteHintDropImage;
        public BitmapSource SiteHintDropImage
        {
            get
            {
                return siteHintDropImage;
            }
            set
            {
                SetAndNotify(ref siteHintDropImage, value);
            }
        }

        #endregion
    }
}
