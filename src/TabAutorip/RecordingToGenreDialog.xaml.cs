/*
 * A dialog for the default ripping preset genre: it loads the autotag flag and custom genre text
 * when created and writes both back through Assign only when confirmed with OK.
 */
using System.Windows;
using TormeraComponents;
using BelsaTra.RSControls;

namespace CytaRo.TabAutorip; 

public partial class RecordingToGenreDialog : WPFDialog {
    public RecordingToGenreDialog(Window owner=null) {
        InitializeComponent();

        // Without an explicit owner, the application's main window owns the dialog.
        Owner = owner ?? Application.Current.MainWindow;

        ck_PresetGenre_UseAutotag.IsChecked = RippingPresetGenres.Instance.DefaultRippingPresetGenre.UseAutotag;
        GenresCombo.Text = RippingPresetGenres.Instance.DefaultRippingPresetGenre.CustomValue;
    }

    protected override void OnOk() {
        // An indeterminate checkbox, where IsChecked is null, is stored as true.
        RippingPresetGenres.Instance.DefaultRippingPresetGenre.Assign(ck_PresetGenre_UseAutotag.IsChecked ?? true, GenresCombo.Text);
        base.OnOk();
    }
}
