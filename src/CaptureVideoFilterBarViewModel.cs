/*
 * Holds the capture data model and captured-item list handed to the filter bar, as public fields
 * set once by the constructor.
 */
namespace CytaRo
{
    public class CaptureVideoFilterBarViewModel
    {        
        public Capture.ICaptureDataModel dataModel = null;
        public ICaptureVideoItemList listCapturedItems = null;

        public CaptureVideoFilterBarViewModel(Capture.ICaptureDataModel dataModel, ICaptureVideoItemList listCapturedItems)
        {
            this.dataModel = dataModel;
            this.listCapturedItems = listCapturedItems;
        }
    }
}
