/*
 * Asks the user whether to go on when search results have duplicate files. showDialog calls the
 * managed library on each item, keeps those with a non-empty DuplicateFilesPaths list, and only
 * shows the modal dialog when at least one remains. The dialog binds to a small model that exposes
 * either a single item or the whole list.
 */
using TormeraComponents;
using ManagedInterfaces;
using static MOP.MoTabHolder;
using BelsaTra.RSControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for ShowSearchResultsDuplicatesInfoDialog.xaml
    /// </summary>
    public partial class ShowSearchResultsDuplicatesInfoDialog : WPFWindow
    {
		class ShowSearchResultsDuplicatesInfoDialog_DataModel
		{
			/// <summary>
			/// Exactly one item goes to SingleItem; any other count goes to MultipleItems, with the
			/// other property set to null.
			/// </summary>
			public ShowSearchResultsDuplicatesInfoDialog_DataModel(List<DuplicateFilesPathsInfo> itemsWithDuplicates)
			{
				if (itemsWithDuplicates.Count == 1)
				{
					SingleItem = itemsWithDuplicates[0];
					MultipleItems = null;
				}
				else
				{
					SingleItem = null;
					MultipleItems = itemsWithDuplicates;
				}
			}

			public DuplicateFilesPathsInfo SingleItem { get; set; }
			public List<DuplicateFilesPathsInfo> MultipleItems { get; set; }
		};

		public WPFDialogResult Result { get; private set; }
		
		public ShowSearchResultsDuplicatesInfoDialog(List<DuplicateFilesPathsInfo> itemsWithDuplicates)
		{
			InitializeComponent();

			Owner = Application.Current.MainWindow;
			Title = MainWndStatus.Instance.AppNameForGui;

			// Stays Cancel if the window is closed without pressing Yes or No.
			Result = WPFDialogResult.Cancel;
			DataContext = new ShowSearchResultsDuplicatesInfoDialog_DataModel(itemsWithDuplicates);
		}


		public static WPFDialogResult showDialog(IEnumerable<DuplicateFilesPathsInfo> duplicatesInfo)
		{
			var items = new List<DuplicateFilesPathsInfo>();
			foreach (var f in duplicatesInfo)
			{
				MusicOrganizerManaged.getDuplicateFilesInfo(f);
				if (f.DuplicateFilesPaths != null && f.DuplicateFilesPaths.Count > 0)
				{
					items.Add(f);
				}
			}

			if (items.Count == 0)
			{
				// No duplicates (including empty input) counts as Yes, so callers continue without
				// any prompt.
				return WPFDialogResult.Yes;
			}

			var dialog = new ShowSearchResultsDuplicatesInfoDialog(items);
			dialog.ShowDialog();

			return dialog.Result;
		}

		private void buttonYes_Click(object sender, RoutedEventArgs e)
		{
			Result = WPFDialogResult.Yes;
			// Setting DialogResult on a window shown with ShowDialog closes it, so showDialog then
			// returns Result.
			DialogResult = true;
		}

		private void buttonNo_Click(object sender, RoutedEventArgs e)
		{
			Result = WPFDialogResult.No;
			DialogResult = true;
		}
	}
}
