/*
 * Builds the capture audio tab's view, with nested trace scopes timing the constructor and its
 * InitializeComponent call.
 */
using Capture;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for TabCaptureAudioView.xaml
    /// </summary>
    public partial class TabCaptureAudioView : UserControlEx
    {
        public TabCaptureAudioView()
        {
            using (var scope = new ScopedTraceNETSafe("TabCaptureAudioView ctor"))
            {
                using (var __ = new ScopedTraceNETSafe("TabCaptureAudioView.InitializeComponent", this))
                {
                    // The inner two scopes both wrap only InitializeComponent and differ just in
                    // their label.
                    using (var _ = new ScopedTraceNETSafe("InitializeComponent", this))
                    {
                        InitializeComponent();
                    }
                }
            }
        }
    }
}
