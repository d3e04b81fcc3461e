/*
 * Modal dialog, owned by the main window, that collects manual search input through its data model
 * and reports whether the user started the search. Only the search button sets DialogResult to
 * true. Closing any other way leaves it false or null, and getArtistAndTitle turns that into
 * false.
 */
namespace CytaRo {
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    

    using BelsaTra.Utils;
	using BelsaTra.RSControls;
	
	using TormeraComponents;
	
    using SCG = System.Collections.Generic;

	
	public partial class AutoCompleteTags_ManualTagsSearchDialog : WPFWindow {
		
		public static bool getArtistAndTitle(AutoCompleteTags_ManualTagsSearchDialog_DataModel dm) {
			AutoCompleteTags_ManualTagsSearchDialog dlg = new AutoCompleteTags_ManualTagsSearchDialog();
			// The caller keeps dm, so whatever the dialog's bindings write into it is readable
			// after ShowDialog returns.
			dlg.DataContext = dm;
			dlg.ShowDialog();
			return dlg.DialogResult.GetValueOrDefault(false);
		}
		
		public AutoCompleteTags_ManualTagsSearchDialog() {
			this.Owner = Application.Current.MainWindow;
			InitializeComponent();
		}
		
		private void searchForTagsButton_Click(object sender, RoutedEventArgs e) {
			this.DialogResult = true;
		}
		
	}
}
