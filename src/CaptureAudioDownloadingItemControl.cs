namespace CytaRo
{
    using System.Windows.Controls;
    using Capture;
    using BelsaTra.RSControls;

    /// <summary>
    /// Shows the item that a pasted link downloads, bound to the audio source view model.
    /// </summary>
    public class CaptureAudioDownloadingItemControl : UserControl
    {
        private ICaptureDataModel dataModel;
        private ChooseAudioSourceViewModel chooseSourceViewModel;

        public void SetViewModelParameters(ICaptureDataModel dataModel, ChooseAudioSourceViewModel chooseSourceViewModel)
        {
            this.dataModel = dataModel;
            this.chooseSourceViewModel = chooseSourceViewModel;
            this.DataContext = chooseSourceViewModel;
        }
    }
}
