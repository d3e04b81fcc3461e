/*
 * Fixed values for the TV tab's capture model: recording reports false and the feature reports
 * true.
 */
namespace CytaRo
{
    public class CaptureVideoDataModelDesignData4TVTab
    {
        public bool IsTVRecordingStarted
        {
            get { return false; }
        }

        public bool IsFeatureEnabled
        {
            get { return true; }
        }



        public CaptureVideoDataModelDesignData4TVTab()
        {
        }
    
    }

}
