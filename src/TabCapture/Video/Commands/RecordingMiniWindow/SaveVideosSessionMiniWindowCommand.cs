/*
 * A command type whose only member is a constructor taking the save-videos mini window's view
 * model.
 */
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;

namespace CytaRo.TabCapture.Video.Commands.RecordingMiniWindow
{
    public class SaveVideosSessionMiniWindowCommand
    {
        public SaveVideosSessionMiniWindowCommand(SaveVideosSessionMiniWindowViewModel miniWindowViewModel)
        {
        }
    }
}
