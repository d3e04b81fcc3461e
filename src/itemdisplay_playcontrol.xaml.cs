using System.Windows;
using System.Windows.Controls;
using jData;
using System.Windows.Interop;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// Represents a Standard Play Control for the ItemDisplay
    /// </summary>
    public partial class ItemDisplay_PlayControl : UserControl
    {
#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemDisplay_PlayControl" /> class.
        /// </summary>
        public ItemDisplay_PlayControl()
        {
            // Builds the XAML-declared button and wires its Click handler; without it the button
            // never exists.
            InitializeComponent();
        }
#endregion

#region Event Handlers
        private void ItemDisplay_Play_Click(object sender, RoutedEventArgs e)
        {
            // Playback starts through the shared player commands, not through this control, so the
            // button holds no item reference and plays whatever those commands currently target.
            PlayerControlCommands.Play();
        }
#endregion
    }
}
