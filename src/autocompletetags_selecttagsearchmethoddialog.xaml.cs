/*
 * Modal dialog, owned by the main window, where the user chooses how tags are searched, returned
 * as a TagsSearchMethodType. Each of the three buttons stores its method and closes the window
 * with DialogResult true. Closing in any other way keeps the Cancel set in the constructor. The
 * constructor is private, so selectMethod is the only way to open it.
 */
using System.Windows;
using System.Windows.Controls;


using BelsaTra.Utils;
using BelsaTra.RSControls;

using TormeraComponents;

using SCG = System.Collections.Generic;


namespace CytaRo {
	public partial class AutoCompleteTags_SelectTagSearchMethodDialog : WPFWindow {

		public static AutoTagging.TagsSearchMethodType selectMethod(AutoCompleteTags_SelectTagSearchMethodDialog_DataModel dm) {
			AutoCompleteTags_SelectTagSearchMethodDialog dlg = new AutoCompleteTags_SelectTagSearchMethodDialog();
			dlg.DataContext = dm;
			dlg.ShowDialog();
			return dlg.SelectedMethod;
		}
		
		
		private AutoCompleteTags_SelectTagSearchMethodDialog() {
			this.Owner = Application.Current.MainWindow;
			InitializeComponent();
			this.SelectedMethod = AutoTagging.TagsSearchMethodType.Cancel;
		}

		/// <summary>
		/// The setter is private, so only the constructor default and the three button handlers
		/// decide what selectMethod returns.
		/// </summary>
		public AutoTagging.TagsSearchMethodType SelectedMethod { get; private set; }

		private void Method_DetectByFingerPrint_Button_Click(object sender, System.Windows.RoutedEventArgs e) {
			SelectedMethod = AutoTagging.TagsSearchMethodType.IdentifyMusicAndFingerprint;
			this.DialogResult = true;
		}

		private void Method_TraditionalAutotag_Button_Click(object sender, System.Windows.RoutedEventArgs e) {
			SelectedMethod = AutoTagging.TagsSearchMethodType.TraditionalAutotag;
			this.DialogResult = true;
		}

		private void Method_QuickComplete_Button_Click(object sender, System.Windows.RoutedEventArgs e) {
			SelectedMethod = AutoTagging.TagsSearchMethodType.QuickComplete;
			this.DialogResult = true;
		}

	}
}
