/*
 * Modal dialog that shows tags from its data model and returns the user's next step as a
 * UseSingleFileResultType. Each of the three click handlers stores its choice and closes the
 * window by setting DialogResult. Any other way of closing keeps the value set in the constructor.
 */
namespace CytaRo {
    using System.Windows;
    using System.Windows.Controls;
    

    using BelsaTra.Utils;
	using BelsaTra.RSControls;
	
	using TormeraComponents;
	
    using SCG = System.Collections.Generic;

	
	public partial class AutoCompleteTags_NewTagsDialog : WPFWindow {
		
		public static AutoTagging.UseSingleFileResultType showNewTags(AutoCompleteTags_NewTagsDialog_DataModel dm) {
			AutoCompleteTags_NewTagsDialog dlg = new AutoCompleteTags_NewTagsDialog();
			dlg.DataContext = dm;
			dlg.ShowDialog();
			return dlg.Result;
		}
		
		
		public AutoCompleteTags_NewTagsDialog() {
			this.Owner = Application.Current.MainWindow;
			InitializeComponent();
			// Cancel is the default, so closing the window without using any handler reports
			// Cancel.
			Result = AutoTagging.UseSingleFileResultType.Cancel;
		}


		/// <summary>
		/// The setter is private: only the constructor and the click handlers decide what
		/// showNewTags returns.
		/// </summary>
		public AutoTagging.UseSingleFileResultType Result { get; private set; }

		private void seeAllTags_Click(object sender, RoutedEventArgs e) {
			Result = AutoTagging.UseSingleFileResultType.UseMethod;
			this.DialogResult = true;
		}

		private void searchByPresettingArtistAndTitleHyperlink_Click(object sender, RoutedEventArgs e) {
			Result = AutoTagging.UseSingleFileResultType.SearchByArtistAndTitle;
			this.DialogResult = true;
		}
		
		private void saveOrApplyButton_Click(object sender, RoutedEventArgs e) {
			Result = AutoTagging.UseSingleFileResultType.UseWriteAndClose;
			this.DialogResult = true;
		}

	}
}
