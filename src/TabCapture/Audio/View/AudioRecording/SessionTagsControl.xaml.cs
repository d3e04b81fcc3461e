/*
 * Code-behind for a tag editing control. It lets only digits and Backspace into the year tag box,
 * and it toggles the view model's expanded state. Collapsing happens only when the view model's
 * Disable call returns true.
 */
using TormeraCapture.Audio.ViewModel.RecordingSession;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.TabCapture.Audio.View.AudioRecording
{
    /// <summary>
    /// Interaction logic for SessionTagsControl.xaml
    /// </summary>
    public partial class SessionTagsControl : UserControl
    {
        public SessionTagsControl()
        {
            InitializeComponent();
        }

        private void YearTagTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Top-row digits, numeric-pad digits and Backspace pass through. Every other key is
            // marked handled so that the box does not act on it.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Back)
                return;

            e.Handled = true;
        }

        private void ExpandButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is SessionTagsViewModel sessionTagsViewModel)
            {
                var expand = !sessionTagsViewModel.IsExpanded;
                // Collapsing is refused when Disable returns false, which leaves IsExpanded
                // unchanged. Expanding needs no check.
                if (!expand && !sessionTagsViewModel.Disable())
                    return;
                sessionTagsViewModel.IsExpanded = expand;
            }
        }
    }
}
