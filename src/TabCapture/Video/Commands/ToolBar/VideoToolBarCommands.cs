/*
 * Names three toolbar commands: two view switches and a cancel.
 */
namespace CytaRo.TabCapture.Video.Commands.ToolBar
{
    public enum VideoToolBarCommands
    {
        GoToSourceView,
        GoToRecordingView,
        CancelOperation
    }
}
