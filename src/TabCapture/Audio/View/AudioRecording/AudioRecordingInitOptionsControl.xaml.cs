/*
 * Code-behind for a WPF user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.View.AudioRecording;


public partial class AudioRecordingInitOptionsControl : UserControl
{
    public AudioRecordingInitOptionsControl()
    {
        InitializeComponent();
    }
}
