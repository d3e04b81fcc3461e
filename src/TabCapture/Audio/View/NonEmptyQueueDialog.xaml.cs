/*
 * Dialog that records whether the user picked stop or cancel, then closes; the caller reads
 * StopClicked afterwards to learn the choice.
 */
using System.Windows;

namespace CytaRo.TabCapture.Audio.View 
{  
    public partial class NonEmptyQueueDialog
    {
        public bool StopClicked { get; private set; }

        public NonEmptyQueueDialog() 
        {
            InitializeComponent();
            StopClicked = false;
        }        

        private void stopButton_Click(object sender, RoutedEventArgs e) 
        {
            SetResultState(true);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e) 
        {
            SetResultState(false);
        }

        /// <summary>
        /// Both buttons go through here so the flag is set before Close, and its value is ready
        /// once the window has closed.
        /// </summary>
        private void SetResultState(bool isStopClicked) 
        {
            StopClicked = isStopClicked;
            Close();
        }
    }
}
