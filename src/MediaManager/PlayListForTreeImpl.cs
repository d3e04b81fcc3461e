/*
 * Adapts a multi-select tree view to the playlist machinery: its selection becomes a display item
 * through the list box helper, and playing hands off to a secondary list box playlist.
 */
using SolneTor;
using MediaManager;
using MediaManager.Player;
using BelsaTra.RSControls;

namespace CytaRo.MediaManager;

class PlayListForTreeImpl : PlayListForListBoxOrTreeView
{
	private readonly WPFTreeViewMultiSelect treeView;

	public PlayListForTreeImpl(string loggingName, WPFTreeViewMultiSelect treeView, PlayListForListBoxImpl secondaryPlayList) :
		base(loggingName, string.Empty, treeView, CustomLivePlayer.Instance)
	{
		this.treeView = treeView;
		SecondaryPlayList = secondaryPlayList;
		treeView.GotKeyboardFocus += gotKeyboardFocus;
		dontHandleKeyboardFocus = true;
	}

	public PlayListForListBoxImpl SecondaryPlayList { get; set; }

	protected override ItemDisplayData getSelectedObject() =>
		CustomPlaylistForListBox.CreateItemDiplayData(treeView.SelectedItems) ?? base.getSelectedObject();

	protected override void playDisplayItem(ItemDisplayData displayItem, bool popUpVideoWindow, bool nextOnError = true)
	{
		// The display item is ignored; with no secondary playlist set, nothing plays.
		SecondaryPlayList?.setFocusAndPlayFirstAvailableItem(popUpVideoWindow);
	}
}
