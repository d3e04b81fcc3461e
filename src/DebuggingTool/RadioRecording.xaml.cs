using TormeraComponents.DebuggingTool;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// Simulate Radio Recording Errors
    /// </summary>
    public partial class RadioRecording : UserControl
    {
        public RadioRecording()
        {
            // The two buttons in the markup are wired to the click handlers below.
            InitializeComponent();
        }


        #region Event handling

        /// <summary>
        /// May simulate "Connection to radio failed"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioConnectionError_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the flag on the shared debug view model; whatever checks it decides when
            // and whether the connection error is simulated.
            DebugWindowVm.Instance.RadioConnectionError = true;
        }


        /// <summary>
        /// May simulate an error while reading radio data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Radio_ReadData_Error_Click(object sender, RoutedEventArgs e)
        {
            // Sets a flag on the same shared instance; nothing here resets it, so it stays raised
            // until something else clears it.
            DebugWindowVm.Instance.Radio_ReadData_Error = true;
        }
        #endregion
    }
}
