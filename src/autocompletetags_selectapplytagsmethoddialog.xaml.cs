/*
 * Modal dialog where the user picks how found tags are applied, returned as an
 * ApplyTagsMethodType. Three buttons each store a method and close with DialogResult true; any
 * other close keeps the Cancel default. When the window closes without a true DialogResult and the
 * data model reports changed tags, a Yes/No task dialog asks for confirmation. Answering No keeps
 * the window open.
 */
namespace CytaRo {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    

    using BelsaTra.Utils;
	using BelsaTra.RSControls;
	
	using TormeraComponents;
	
    using SCG = System.Collections.Generic;

	using TaskDialogInterop;
	
	
	public partial class AutoCompleteTags_SelectApplyTagsMethodDialog : WPFWindow {
		
		public static AutoTagging.ApplyTagsMethodType selectMethod(AutoCompleteTags_SelectApplyTagsMethodDialog_DataModel dataModel) {
			AutoCompleteTags_SelectApplyTagsMethodDialog dlg = new AutoCompleteTags_SelectApplyTagsMethodDialog();
			dlg.DataContext = dataModel;
			dlg.ShowDialog();
			return dlg.SelectedMethod;
		}
		
		
		/// <summary>
		/// The private constructor means the dialog is only opened through selectMethod. The
		/// Closing handler is attached here, so it runs on every close.
		/// </summary>
		private AutoCompleteTags_SelectApplyTagsMethodDialog() {
			this.Owner = Application.Current.MainWindow;
			InitializeComponent();
			this.Closing += AutoCompleteTags_SelectApplyTagsMethodDialog_Closing;
			this.SelectedMethod = AutoTagging.ApplyTagsMethodType.Cancel;
		}

		public AutoTagging.ApplyTagsMethodType SelectedMethod { get; private set; }

		/// <summary>
		/// Button-driven closes arrive here with DialogResult true and skip the question, so only
		/// abandoning the dialog can prompt. Example: with AnyTagsChangedCount 5, the resource
		/// format string is filled with 5. Yes lets the window close with Cancel, and No sets
		/// e.Cancel.
		/// </summary>
		private void AutoCompleteTags_SelectApplyTagsMethodDialog_Closing(object sender, CancelEventArgs e) {
			// Closing with the window's own close button leaves DialogResult null, which
			// GetValueOrDefault counts as false.
			if (!((bool?)this.DialogResult).GetValueOrDefault()) {
				AutoCompleteTags_SelectApplyTagsMethodDialog_DataModel dm = this.DataContext as AutoCompleteTags_SelectApplyTagsMethodDialog_DataModel;
				if (dm!=null && dm.AnyTagsChangedCount>0) {
					TaskDialogInterop.TaskDialogOptions opts = TaskDialogInterop.TaskDialogOptions.Default;
					opts.Owner = this;
					// The question cannot be dismissed without answering Yes or No.
					opts.AllowDialogCancellation = false;
					string msg = FindResource("ApplyTags_Cancel_TaskDialog_MainInstructions_Format") as string;
					opts.MainInstruction = String.Format(msg, dm.AnyTagsChangedCount);
					opts.Content = FindResource("ApplyTags_Cancel_TaskDialog_Content_Text") as string;
					opts.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.YesNo;
					// No is the default button, so accepting the default keeps the dialog open.
					opts.DefaultButtonIndex = TaskDialog.GetButtonIndexForCommonButton(opts.CommonButtons, TaskDialogInterop.TaskDialogSimpleResult.No);

					TaskDialogResult res = TaskDialog.Show(opts);
					if (res.Result==TaskDialogInterop.TaskDialogSimpleResult.No) {
						e.Cancel = true;
					}
				}
			}
		}

		private void Method_OnlyCompleteMissingTags_Button_Click(object sender, System.Windows.RoutedEventArgs e) {
			SelectedMethod = AutoTagging.ApplyTagsMethodType.OnlyCompleteMissingTags;
			this.DialogResult = true;
		}

		private void Method_ApplyTagsOnlyIfArtistUnchanged_Button_Click(object sender, System.Windows.RoutedEventArgs e) {
			SelectedMethod = AutoTagging.ApplyTagsMethodType.ApplyTagsOnlyIfArtistUnchanged;
			this.DialogResult = true;
		}

		private void Method_ApplyAllTags_Button_Click(object sender, System.Windows.RoutedEventArgs e) {
			SelectedMethod = AutoTagging.ApplyTagsMethodType.ApplyAllTags;
			this.DialogResult = true;
		}
		
	}
}
