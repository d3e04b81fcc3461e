using CytaRo.TabCapture.Video.ViewModel.ToolBar;
using ManagedInterfaces;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The video capture toolbar's "Add movie to queue" button runs the wizard command that the recordings panel hands it.
    /// </summary>
    public class AddMovieToolBarTests
    {
        [Fact]
        public void AddMovieButtonOpensTheWizardThePanelHandedOver()
        {
            var toolBar = new CaptureVideoToolBarViewModel(new TormeraCapture.CaptureVideoDataModelBase(), new Capture.VideoSitesFactoryViewModel());
            bool wizardShown = false;
            toolBar.ToolBarCommand.ShowAddMovieToQueueWizardCommand = new RelayCommand(() => wizardShown = true);

            toolBar.ToolBarCommand.AddMovieToQueueCommand.Execute(null);
            Assert.True(wizardShown);
        }
    }
}
