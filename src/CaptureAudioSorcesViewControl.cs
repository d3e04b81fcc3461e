namespace CytaRo
{
    using System.Windows.Controls;
    using Capture;
    using BelsaTra.RSControls;

    /// <summary>
    /// The audio sources view of the audio choose-source tab: it shows the sites of the source view
    /// model it is handed.
    /// </summary>
    public class CaptureAudioSorcesViewControl : UserControl
    {
        private ICaptureDataModel dataModel;
        private ChooseAudioSourceViewModel chooseSourceViewModel;

        public AudioSorcesViewParentContainerMode ParentContainerMode { get; private set; }

        public void SetViewModelParameters(ICaptureDataModel dataModel, ChooseAudioSourceViewModel chooseSourceViewModel, AudioSorcesViewParentContainerMode parentContainerMode)
        {
            this.dataModel = dataModel;
            this.chooseSourceViewModel = chooseSourceViewModel;
            this.ParentContainerMode = parentContainerMode;
            this.DataContext = chooseSourceViewModel;
        }
    }
}
