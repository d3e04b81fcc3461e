using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View
{
    /// <summary>
    /// The start options of a capture session, shown by the recording init views for one session
    /// type (e.g. Capture.VideoSession).
    /// </summary>
    public partial class CaptureSessionInitOptionsControl : UserControl
    {
        public HorizontalAlignment ContentPosition { get; set; }

        public Type SelectedSessionType { get; set; }

        public CaptureSessionInitOptionsControl()
        {
            this.InitializeComponent();
        }
    }
}
