/*
 * Code-behind for the internal recording control panel, which only loads its XAML content.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for InternalRecordingControlPanel.xaml
    /// </summary>
    public partial class InternalRecordingControlPanel : UserControl
    {
        public InternalRecordingControlPanel()
        {
            InitializeComponent();
        }
    }
}
