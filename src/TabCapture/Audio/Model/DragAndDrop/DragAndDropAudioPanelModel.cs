/*
 * Gives the audio panel its own drag-and-drop model type and leaves the base class behaviour
 * unchanged.
 */
namespace CytaRo.TabCapture.Audio.Model.DragAndDrop
{
    using CytaRo.TabCapture.Shared.Model.DragAndDrop;

    public class DragAndDropAudioPanelModel : DragAndDropPanelModel
    {
        public DragAndDropAudioPanelModel()
        {
        }
    }
}
