/*
 * Builds one playable display item from a list box selection and uses it as the playlist's
 * selected object, falling back to the base lookup when it yields null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SolneTor;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Player;
using MediaManager.TabPlaylists;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using Action = System.Action;

namespace CytaRo.MediaManager;

class CustomPlaylistForListBox : PlayListForListBoxImpl
{
	public CustomPlaylistForListBox(ListBox listBox) : base("LISTBOX " + listBox.Name, string.Empty, listBox, CustomLivePlayer.Instance)
	{
		dontHandleKeyboardFocus = true;
		dontUseMultiSelectionItemDisplayData = true;
	}

	protected override ItemDisplayData getSelectedObject() => CreateItemDiplayData(listBox.SelectedItems) ?? base.getSelectedObject();

	public static ItemDisplayData CreateItemDiplayData(IList selectedItems)
	{
		var customDisplayProviders = selectedItems.OfType<ICustomItemDisplayDataProvider>().ToList();
		var fileVms = selectedItems
			.OfType<IFilesProvider>()
			.Except(customDisplayProviders)
			.SelectMany(p => p.Files)
			.Concat(selectedItems.OfType<FileVm>())
			.ToList();
		// A lone custom provider with no plain files supplies its own display item; otherwise its
		// files join the rest, so one provider plus one FileVm gives a combined item.
		if (fileVms.Count == 0 && customDisplayProviders.Count == 1)
		{
			return customDisplayProviders[0].getDisplayItem();
		}
		fileVms.AddRange(customDisplayProviders.SelectMany(p => p.Files));
		// Nulls and duplicates are removed before counting, so two selections sharing one file
		// yield a single-file item.
		fileVms = fileVms.NotNull().Distinct().ToList();
		if (fileVms.Count == 0)
			return null;
		if (fileVms.Count == 1)
			return fileVms[0].getDisplayItem();
		return ItemDisplayFactory.New(fileVms);
	}
}
