/*
 * Loads the XAML of the init-options control, then sizes its grid from the main window's width
 * when the grid loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for VideoRecordingInitOptionsControl.xaml
    /// </summary>
    public partial class VideoRecordingInitOptionsControl : UserControl
    {
        public VideoRecordingInitOptionsControl()
        {
            this.InitializeComponent();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Width stays 980 unless the main window is wider: 1000 gives 1000, and 1200 is capped
            // at 1080. The sender must be a Grid.
            double width = 980;
            Window mainWindow = Application.Current.MainWindow;
            if (mainWindow != null && mainWindow.ActualWidth > 980)
            {
                width = Math.Min(1080, Application.Current.MainWindow.ActualWidth);
            }

            ((Grid)sender).Width = width;
        }
    }
}
