/*
 * Base for the option popups. It holds a close callback supplied by its owner and turns a ListBox
 * pick into a call on the RecordingOptionViewer of the matching type held in DataContext.
 */
using System;
using System.Windows.Controls;
using TormeraCapture.Shared.AudioVideoRecording.Model;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    /// <summary>
    /// Interaction logic for RecordingOptionPopup.xaml
    /// </summary>
    public partial class RecordingOptionPopup: UserControl, IRecordingOptionPopup
    {
        protected Action OnClose;

        public RecordingOptionPopup()
        {
            InitializeComponent();
        }

        public void SetClosePopupCallback(Action onClose)
        {
            this.OnClose = onClose;
        }

        public void ClosePopup()
        {
            OnClose?.Invoke();
        }

        protected virtual void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Acts only when the sender is a ListBox with a real selection and DataContext is a
        /// RecordingOptionViewer of T. It closes the popup first, passes the picked RecordingOption
        /// of T on, then resets SelectedIndex to -1. The reset lets the same entry be picked again.
        /// The SelectionChanged event that the reset raises is ignored by the index check.
        /// </summary>
        protected void SelectionChanged<T>(object sender, SelectionChangedEventArgs e)
        {
            if (sender is System.Windows.Controls.ListBox lb && lb.SelectedIndex >= 0)
            {
                if (this.DataContext is RecordingOptionViewer<T> recordingOption)
                {
                    this.ClosePopup();

                    if (lb.SelectedValue is RecordingOption<T> selectedOption)
                    {
                        recordingOption.OnOptionSelected(selectedOption);
                    }

                    lb.SelectedIndex = -1;
                }
            }
        }

        protected void IncludedOptionSelected<T>(RecordingOption<T> recordingOption)
        {
            if (this.DataContext is RecordingOptionViewer<T> typeRecordingOption)
            {
                typeRecordingOption.OnIncludedOptionSelected(recordingOption);
            }
        }
    }
}
