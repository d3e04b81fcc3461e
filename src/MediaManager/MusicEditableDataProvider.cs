/*
 * Supplies editable data only for audio-item group entries, taken from their display item, and
 * null for anything else. Bulk editing follows the static MoItemDisplayData edit-mode flag.
 */
using System;
using ManagedInterfaces;
using ManagedInterfaces.EditableItems;
using MediaManager.ItemDisplay;
using SolneTor;

namespace CytaRo.MediaManager
{
	public class MusicEditableDataProvider : IEditableDataProvider
	{
		public bool IsBulkEditingEnabled => MoItemDisplayData.IsInEditMode;

		public IEditableData GetEditableData(object dataContext)
		{
			if (dataContext is global::MediaManager.SpecializedCollections.Grouping.IGroupItem groupItem
				&& groupItem.Type == global::MediaManager.SpecializedCollections.Grouping.GroupItemType.TYPE_AUDIO_ITEM)
			{
				// Yields null if the group item is not a display provider or its display item is
				// not MoItemDisplayData.
				return ((groupItem as IItemDisplayDataProvider)?.getDisplayItem() as MoItemDisplayData)?.EditableData;
			}

			return null;
		}
	}
}
