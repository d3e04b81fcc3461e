/*
 * Holds the capture data model and captured-item list handed to the list header control, as public
 * fields set once by the constructor.
 */
using Capture;

namespace CytaRo
{
    public class CaptureVideoItemListHeaderControlViewModel
    {
        public ICaptureDataModel dataModel = null;
        public ICaptureVideoItemList listCapturedItems = null;

        public CaptureVideoItemListHeaderControlViewModel(ICaptureDataModel dataModel, ICaptureVideoItemList listCapturedItems)
        {
            this.dataModel = dataModel;
            this.listCapturedItems = listCapturedItems;
        }
    }
}
