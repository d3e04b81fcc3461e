/*
 * Code-behind for the music sub-header, which puts a new display-options view into its popup when
 * it is built.
 */
using System.Windows;
using System.Windows.Controls;
using MediaManager.ViewModel;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for MusicSubHeaderUserControl.xaml
    /// </summary>
    public partial class MusicSubHeaderUserControl : UserControl
    {
        public MusicSubHeaderUserControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the named popup exists only after the
            // markup loads.
            MusicDisplayOptionsPopup.Content = new MusicDisplayOptions();
        }
    }
}
