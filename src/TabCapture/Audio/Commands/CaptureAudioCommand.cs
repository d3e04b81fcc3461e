/*
 * Bindable audio capture command type, built from a capture audio base view model.
 */
using CytaRo.TabCapture.Audio.ViewModel;
using CytaRo.TabCapture.Audio.ViewModel.ToolBar;
using ManagedInterfaces;
using RSControls;

namespace CytaRo.TabCapture.Audio.Commands
{
    public class CaptureAudioCommand : BindableObject
    {
        CaptureAudioToolBarViewModel audioDataModel;

        public CaptureAudioCommand(CaptureAudioBaseViewModel captureAudioBaseViewModel)
        {

        }
    }
}
