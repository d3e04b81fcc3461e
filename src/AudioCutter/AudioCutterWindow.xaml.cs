/*
 * Hosts the audio cutter control in a window that the user moves by dragging anywhere on it. The
 * window passes its data model through to the control, closes or minimizes from its own buttons,
 * and stops playback before closing.
 */
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Input;

namespace CytaRo.AudioCutter
{
    /// <summary>
    /// Interaction logic for AudioCutterWindow.xaml
    /// </summary>
    public partial class AudioCutterWindow : WPFWindow
    {
        public AudioCutterWindow()
        {
            InitializeComponent();            
        }
        /// <summary>
        /// Pointer position relative to the window at mouse down; it stays valid for the whole drag
        /// because the window follows the pointer.
        /// </summary>
        Point initialPoint;

        public TormeraComponents.AudioCutter.AudioCutterDataModel DataModel 
        {
            get => audioCutterUserControl.DataModel; 
            set
            {
                DataContext = audioCutterUserControl.DataModel = value;
            }  
        }

        void WPFWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing keeps move events coming when the pointer leaves the window during a fast
            // drag.
            initialPoint = e.GetPosition(null); //dragging this window
            CaptureMouse();
        }

        void WPFWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving the window by the pointer's offset puts the pointer back at initialPoint
            // relative to the window. For example, pressing at (100,20) and moving to (110,25)
            // shifts the window 10 right and 5 down.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var diff = e.GetPosition(null) - initialPoint;
                Left += diff.X;
                Top += diff.Y;
            }
        }

        void WPFWindow_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReleaseMouseCapture();
        }

        void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Null DialogResult means closed without saving, the same as the control's Cancel.
            DialogResult = null;
            Close();
        }

        void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Stops playback before the base closing logic runs, so audio doesn't keep playing
            // after the window is gone.
            audioCutterUserControl.BusinessLogic.Stop();
            base.OnClosing(e);
        }

    }
}
