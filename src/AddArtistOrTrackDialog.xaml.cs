/*
 * Modal dialog that collects an artist name and an optional song title. OK stays disabled until
 * the artist box holds non-whitespace text. The trimmed values are published through Artist and
 * Song only when OK is accepted.
 */
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AddArtistOrTrackDialog.xaml
    /// </summary>
    public partial class AddArtistOrTrackDialog : WPFDialog
    {
        public AddArtistOrTrackDialog(Window owner, string artist = null, string song = null)
        {
            // Owner is set before InitializeComponent; with no owner given, the application's main
            // window is used.
            this.Owner = owner ?? Application.Current.MainWindow;
            InitializeComponent();
            artistTextBox.Text = artist ?? string.Empty;
            songTextBox.Text = song ?? string.Empty;
            // The state is evaluated once for the prefilled artist, and the TextChanged
            // subscription below then keeps it current. With null, empty or "  " the OK button is
            // disabled.
            updateOkButtonVisibility();
            artistTextBox.TextChanged += (s, e) => updateOkButtonVisibility();
        }

        private void updateOkButtonVisibility() => IsOkButtonEnabled = !string.IsNullOrEmpty(artistTextBox.Text.Trim());

        public string Artist { get; private set; }

        public string Song { get; private set; }

        void ArtistTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            IsOkButtonEnabled = !string.IsNullOrEmpty(artistTextBox.Text.Trim());
        }

        protected override void OnOk()
        {
            // Artist and Song stay null unless OK is pressed, so a cancelled dialog yields null
            // for both.
            Artist = artistTextBox.Text.Trim();
            Song = songTextBox.Text.Trim();
            base.OnOk();
        }
    }
}
