/*
 * Backs the playlists popup menu: it wires the export context menu, closes the popup when a
 * playlist is picked with the mouse, and answers messenger name requests with a name dialog.
 * Export to file asks for a path and passes the current playlist to the business logic, while the
 * context menu builds its tracks from CreateTemplist.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TormeraComponents.Templist;
using GalaSoft.MvvmLight.Messaging;
using MediaManager;
using MediaManager.Model;
using MediaManager.TabPlaylists;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;


namespace CytaRo.MediaManager;

/// <summary>
///     Interaction logic for PlaylistsMenuControl.xaml
/// </summary>
public partial class PlaylistsMenuControl : UserControl, IExportPlaylistFromContextMenu
{
	public PlaylistsMenuControl()
	{
		InitializeComponent();
			
		new ExportContextMenuHelper(this) { NextItem = ExportToFile }.Initialize(ExportPlaylist_ContextMenu, null);

		// Set by a mouse press and cleared when visibility changes, so only a selection that
		// follows a click closes the popup; keyboard or programmatic changes leave it open.
		bool mouseWasPressed = false;
			
		WPFListBox listbox = PlaylistsControl.ListBoxPlaylists;
		ListBoxHelper.SetIgnoreMouseWheel(listbox, true);
		listbox.IsVisibleChanged += ( s, e ) => mouseWasPressed = false;
		listbox.PreviewMouseLeftButtonDown += ( s, e1 ) => mouseWasPressed = true;
		listbox.SelectionChanged += ( s, e1 ) => { if (mouseWasPressed) HidePopups(); };
			
		Messenger.Default.Register<NameMessage>(this, OnGetPlaylistName, false);
	}

	public bool DontUseDragAndDrop
	{
		set => PlaylistsControl.DontUseDragAndDrop = value;
	}

	private void Button_Click(object sender, RoutedEventArgs e)
	{
		HidePopups();
	}

	private void ExportToFile_Click(object sender, RoutedEventArgs e)
	{
		HidePopups();
		var moManager = MoManager.Instance;
		var current = moManager.PlaylistsTabBusinessLogic.MiniPlayerVm.CurrentPlaylist;
		string path = PlaylistsUserControl.GetSaveFile(current.Name);
		// A cancelled save dialog returns null, so nothing is exported.
		if (path == null)
			return;
		moManager.PlaylistsTabBusinessLogic.ExportToFile(current, path);
	}

	#region IExportPlaylistFromContextMenu

	bool IExportPlaylistFromContextMenu.CanTrackBeDisplayedOnTwoLines => true;

	LogicalTemplist IExportPlaylistFromContextMenu.CreateTemplist()
	{
		var playlist = (DataContext as PlaylistsTabVm)?.CurrentPlaylist;
		// With no current playlist, an empty unnamed templist is returned rather than null.
		if (playlist == null)
			return new LogicalTemplist(string.Empty, Enumerable.Empty<LogicalTrack>());

		return new LogicalTemplist(playlist.Name, playlist.MediaFiles.NotNull().Select(CommandMenuPlaylists.CreateNewLogicalTrack));
	}

	#endregion
		
	private void Grid_PreviewMouseLeftButtonDown(object? sender, MouseButtonEventArgs e)
	{
		// Marking the press handled stops the left-button event from routing further.
		e.Handled = true;
	}
		
	private void ExportPlaylist_PreviewMouseLeftButtonDown(object? sender, MouseButtonEventArgs e)
	{
		(sender as FrameworkElement)!.ContextMenu!.IsOpen = true;
		e.Handled = true;
	}
		
	private void OnGetPlaylistName(NameMessage message)
	{
		var dialog = new NameDialog { CurrentName = message.ProposedName, ExistingNames = MoManager.Instance.PlaylistsTabVm.AllPlaylists.Select(p => p.Name) };
		switch (message.Type)
		{
			case NameMessage.Types.NewPlaylistName:
				dialog.Description = GUIUtils.GetStringResource("PlaylistDlg_New_Description");
				dialog.Title = GUIUtils.GetStringResource("PlaylistDlg_New_Title");
				break;
			case NameMessage.Types.RenamePlaylist:
				dialog.Description = GUIUtils.GetStringResource("PlaylistDlg_Rename_Description");
				dialog.Title = GUIUtils.GetStringResource("PlaylistDlg_Rename_Title");
				dialog.AllowInitialName = false;
				break;
			default:
				// Other message types are ignored and no dialog is shown.
				return;
		}

		// ShowDialog returns false or null on cancel, so the callback runs only on confirmation.
		if (dialog.ShowDialog() == true)
			message.Execute(dialog.CurrentName);
	}
	
	private void HidePopups()
	{
		ExportPlaylist_ContextMenu.IsOpen = false;
		WPFPopupUtils.CloseParentPopup(this);
	}
}
