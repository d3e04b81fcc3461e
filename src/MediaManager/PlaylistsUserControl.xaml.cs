/*
 * Hosts the playlists tab. It binds the view model, attaches the options menu, and on load links
 * the playlists list box to the track list and sets up the scrolling header. Static open and save
 * dialogs share one filter and remember the last folder, and a media drop on the new-playlist
 * button creates a playlist filled with the dropped files.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.MM;
using MediaManager;
using Microsoft.Win32;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.MediaManager;

public partial class PlaylistsUserControl : MediaManagerTabBase
{
	public static string FileDialogFilter { get; } =
		"M3U Playlists|*.m3u|M3U8 Playlists|*.m3u8|PLS Playlists|*.pls";
	
	/// <summary>
	/// Static, so both dialogs in every instance share it; while null, they start on the desktop.
	/// </summary>
	public static string LastFileDialogFolder { get; set; }

	public PlaylistsUserControl()
	{
		InitializeComponent();
		var menu = GUIUtils.GetResource("EditPlaylistMenu", Resources) as ContextMenu;
		// The menu and the control are given the same view model instance.
		menu.DataContext = DataContext = MoManager.Instance.PlaylistsTabVm;
		toggleButtonTabOptions.attachContextMenu(menu);
	}

	private void OnLoaded(object sender, RoutedEventArgs e)
	{
		CommonPlayListImpl.SetPlayList(PlaylistsControl.ListBoxPlaylists, new GroupPlaylistForListBox(PlaylistsControl.ListBoxPlaylists, PlaylistControl.PlayListTracks));
		initScrollBar();
	}

	private void initScrollBar()
	{
		this.scrollableHeader.SetHeader(this.headerParent);
		this.headerLabel.HeightAdjustingControl = this.headerParent;
		this.scrollableHeader.AddFixedElement(this.filterControl);
		this.scrollableHeader.SetScrollableContent(this.PlaylistControl.ListBoxTracks);
		this.scrollableHeader.addScrollableParent(this.parentGridForScrollablePurposes);
	}

	private void NewPlaylist_Click(object sender, RoutedEventArgs e)
	{
		MMHolder.PlaylistsTabBusinessLogic.CreateNewPlaylist();
	}

	private void ImportFromLink_Click(object sender, RoutedEventArgs e)
	{
		var dialog = new ImportPlaylistDialog() { IsOpenedFromMusicTab = false };
		dialog.ShowDialog();
	}

	private void ImportFromFile_Click(object sender, RoutedEventArgs e)
	{
		// A cancelled dialog passes null to ImportFile.
		MoManager.Instance.PlaylistsTabBusinessLogic.ImportFile( GetOpenFile() );
	}

	public static string GetOpenFile()
	{
		var openFileDialog = new OpenFileDialog
		{
			Filter = FileDialogFilter,
			CheckFileExists = true,
			ValidateNames = true,
			InitialDirectory = LastFileDialogFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
		};
		bool? result = openFileDialog.ShowDialog();
		if (result != true)
			return null;
		// The folder is updated only on success, so a cancel keeps the previous start folder.
		LastFileDialogFolder = Path.GetDirectoryName(openFileDialog.FileName);
		return openFileDialog.FileName;
	}

	public static string GetSaveFile(string name)
	{
		var openFileDialog = new SaveFileDialog
		{
			Filter = FileDialogFilter,
			ValidateNames = true,
			InitialDirectory = LastFileDialogFolder ?? Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
			FileName = name
		};
		bool? result = openFileDialog.ShowDialog();
		if (result != true)
			return null;
		LastFileDialogFolder = Path.GetDirectoryName(openFileDialog.FileName);
		return openFileDialog.FileName;
	}

	private void NewPlaylist_Btn_Loaded(object sender, RoutedEventArgs e)
	{
		var manager = new DragDropManager.ListViewDragDropManager<object>( sender as FrameworkElement) { MultipleDragDrop = true };
		manager.CanAcceptData += d => true;
		manager.IsSelectedItemDraggable += d => false;
		// Only drags whose source item is a media file get a drop target.
		manager.GetDragTarget += d => DragDropHelper.IsMediaFile( d.DragInfo.SourceItem ) ? DragDropManager.DragInfo.eDropTarget.Both : DragDropManager.DragInfo.eDropTarget.None;
		manager.OnDrop += d =>
		{
			var moManager = MoManager.Instance;
			var newPlaylist = moManager.PlaylistsTabBusinessLogic.CreateNewPlaylist();
			// If no playlist is created, the dropped files are discarded.
			if (newPlaylist != null)
			{
				var mediaFiles = DragDropHelper.GetMediaFiles( d );
				moManager.PlaylistsTabBusinessLogic.AddToPlaylist(newPlaylist, mediaFiles);
			}
		};
	}
}
