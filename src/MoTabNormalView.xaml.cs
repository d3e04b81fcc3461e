using System.Windows.Controls;
using InplaceEditManager;
using MOP;

namespace CytaRo
{
	/// <summary>
	/// The music organizer tabs' view (music, media explorer): the organizer's views show inside it,
	/// and its upper panels ask it whether it is the music tab.
	/// </summary>
	public partial class MoTabNormalView : UserControl
	{
		IMoTabBusinessLogic businessLogic = null;

		public MoTabNormalView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null: this one view shows every organizer tab (TabMoAll3Tabs serves the music and the media
		/// explorer tab), so MoUpperViewsPanel empties none of its panels.
		/// </summary>
		public bool? IsTabMusic { get; }

		/// <summary>
		/// Hands the business logic to each organizer view; it runs when the tab is created, before the
		/// view is first measured (MoUpperViewsPanel needs it then). TabMoAll3Tabs passes false as the
		/// second argument, whose meaning the program does not show: it is not taken as IsTabMusic,
		/// since the one view shows both the music tab's genre, artist and album panels (the dashboard
		/// browses an artist in it) and the media explorer's folder and category panels.
		/// </summary>
		public void setBusinessLogic(IMoTabBusinessLogic businessLogic, bool flag)
		{
			// The music and the media explorer tab share this view, and each tab's creation hands the
			// same business logic: the views are initialised once.
			if (this.businessLogic == businessLogic)
				return;
			this.businessLogic = businessLogic;
			MoTabViewModel viewModel = businessLogic.getViewModel();
			DataContext = viewModel;

			viewsPanel.init(businessLogic);
			upperViewsPanel.init(businessLogic);

			initList(genresView, MoView.Genres, viewModel.GenresViewData);
			initList(artistsView, MoView.Artists, viewModel.ArtistsViewData);
			initList(albumsView, MoView.Albums, viewModel.AlbumsViewData);
			initList(rootDirsView, MoView.RootDirs, viewModel.RootDirsViewData);
			subDirsView.treeCtrl.init(MoView.SubDirs, businessLogic, viewModel.SubDirsViewData);
			initList(maeCategoriesView, MoView.MacInNewCat, viewModel.MaeCategoriesViewData);
			initList(ownFilesView, MoView.OwnFiles, viewModel.OwnFilesViewData);
			initList(foreignFilesView, MoView.ForeignFiles, viewModel.ForeignFilesViewData);
			allFilesView.listView.ListBoxEditItemFeature.EditItemMode += list_EditItemModeChanged;
			allFilesView.listView.init(MoView.AllFiles, businessLogic, viewModel.AllFilesViewData);

			devicesTabControl.init(businessLogic);
			fileViewsTabControl.init(businessLogic);
			cleaningDuplicatesHeader.init(businessLogic);
			progressCtrl.init(businessLogic);
			copyProgressCtrl.init(businessLogic);
			secondDeviceCtrl.init(businessLogic, EActionFrom.MajorLibrary, true);
		}

		/// <summary>The list's children take the edit handlers when they are built, so these come first.</summary>
		private void initList(MoListWithCoversUserCtrl list, MoView viewType, UVListViewModel viewData)
		{
			list.EditItemMode += list_EditItemModeChanged;
			list.init(viewType, businessLogic, viewData);
		}

		private MoTabNormalViewInplaceEdit moTabNormalViewInplaceEdit = null;
		private ListBoxControlInplaceEdit listBoxControlInplaceEdit = null;

		/// <summary>
		/// In-place edit of an organizer item's tags, as the playlists tab does it for a playlist name:
		/// one edit at a time, saved or cancelled when it ends.
		/// </summary>
		private void list_EditItemModeChanged(object sender, ListBoxEditItemModeEventArgs e)
		{
			switch (e.EventAction)
			{
				case ListBoxEditItemModeEventArgs.EditEventAction.EnterEditMode:
					if (listBoxControlInplaceEdit != null && listBoxControlInplaceEdit.IsAlreadyInEditMode(e.ClickItem))
						return;
					moTabNormalViewInplaceEdit = new MoTabNormalViewInplaceEdit(e.ListBoxWithEditableItems, businessLogic);
					listBoxControlInplaceEdit = new ListBoxControlInplaceEdit(e.ListBoxWithEditableItems, moTabNormalViewInplaceEdit);
					if (!listBoxControlInplaceEdit.Enter(e))
					{
						moTabNormalViewInplaceEdit = null;
						listBoxControlInplaceEdit = null;
					}
					break;

				case ListBoxEditItemModeEventArgs.EditEventAction.SaveAndExit:
					if (listBoxControlInplaceEdit != null)
					{
						listBoxControlInplaceEdit.SaveAndExit();
						listBoxControlInplaceEdit = null;
					}
					break;

				case ListBoxEditItemModeEventArgs.EditEventAction.ExitWithoutSave:
					if (listBoxControlInplaceEdit != null)
					{
						listBoxControlInplaceEdit.Cancel();
						listBoxControlInplaceEdit = null;
					}
					break;
			}
		}
	}
}
