/*
 * Inserts one export-to-playlist entry into ParentMenu for each search plugin that supports
 * playlist export, and records each inserted control so ClearItems can remove exactly those. The
 * AddingItems event lets the owner veto insertion. ExportClicked lets it cancel or defer the
 * export. Otherwise ExportToPlaylist asks the subclass for a templist, drops tracks that lack an
 * artist or title, and opens an ExportPlaylistView in the main tab. Subclasses supply entry
 * creation, the templist and the two-line flag, and must set ParentMenu, or AddItems does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.Templist;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using SearchMusic;

namespace CytaRo
{
	delegate void AddingItemsEventHandler(object sender, AddingItemsEventArgs e);

	internal class AddingItemsEventArgs : EventArgs
	{
		public bool Cancel { get; set; }
	}


	delegate void ExportClickedEventHandler(object sender, ExportClickedEventArgs e);

	internal class ExportClickedEventArgs : EventArgs
	{
		public ExportClickedEventArgs(SearchPluginInfo pluginInfo, object originalSender)
		{
			PluginInfo = pluginInfo;
			OriginalSender = originalSender;
		}

		public SearchPluginInfo PluginInfo { get; }

		public object OriginalSender { get; }

		public bool Cancel { get; set; }
	}


	abstract class ExportMenuHelper
	{
		public event ExportClickedEventHandler ExportClicked;
		public event AddingItemsEventHandler AddingItems;

		public ItemsControl ParentMenu { get; set; }
		public string HeaderStringFormat { get; set; }
		public bool UseSeparator { get; set; }
		public Control PreviousItem { get; set; }
		public Control NextItem { get; set; }

		/// <summary>
		/// Holds every separator and entry inserted, so clearing never touches the menu's own
		/// items.
		/// </summary>
		readonly List<Control> addedItems = new List<Control>();


		protected abstract bool CanTrackBeDisplayedOnTwoLines { get; }

		protected LogicalTemplist CreateTemplist()
		{
			var templist = OnCreateTemplist();

			// Applied whatever the subclass returns, so incomplete tracks never reach the export
			// view.
			templist.Tracks.RemoveAll(t => string.IsNullOrEmpty(t.Artist) || string.IsNullOrEmpty(t.Title));
			
			return templist;
		}

		protected abstract LogicalTemplist OnCreateTemplist();


		public virtual void AddItems()
		{
			if (ParentMenu == null || TormeraInfo.Instance.AllowImportExportPlaylists == false)
				return;

			// Clearing first keeps repeated calls from duplicating entries.
			ClearItems();

			var exportPlugins = TemplistBusinessLogic.PluginStore.AllSearchPlugins.Where(p => p.HasFunctionality_ExportToPlaylist).ToList();
			// Without export plugins nothing is inserted and AddingItems is not raised.
			if (exportPlugins.Count == 0)
				return;

			var e = new AddingItemsEventArgs();
			AddingItems?.Invoke(this, e);
			if (e.Cancel)
				return;

			var itemBefore = PreviousItem;
			var itemAfter = NextItem;

			var parentCollection = ParentMenu.Items;
			int index;
			// For Items [A, Sep, B]: PreviousItem Sep gives index 2, NextItem B also gives 2, and
			// neither present gives 3, which appends.
			if (itemBefore != null && parentCollection.Contains(itemBefore))
				index = parentCollection.IndexOf(itemBefore) + 1;
			else if (itemAfter != null && parentCollection.Contains(itemAfter))
				index = parentCollection.IndexOf(itemAfter);
			else
				index = parentCollection.Count;

			// The leading separator is skipped when the slot above is already a separator or the
			// insertion is at the top.
			if (UseSeparator && index > 0 && (parentCollection[index - 1] is Separator) == false)
			{
				var separator = new Separator();
				addedItems.Add(separator);
				parentCollection.Insert(index++, separator);
			}

			foreach (var plugin in exportPlugins)
			{
				var item = CreateItem(plugin);
				addedItems.Add(item);
				parentCollection.Insert(index++, item);

				(item as CommandMenuItem)?.ResetRelatedItems();
			}

			// The trailing separator is added only when something follows and it is not already a
			// separator.
			if (UseSeparator && parentCollection.Count > index && (parentCollection[index] is Separator) == false)
			{
				var separator = new Separator();
				addedItems.Add(separator);
				parentCollection.Insert(index++, separator);
			}
		}

		public MenuItem CreateItem(SearchPluginInfo plugin)
		{
			var item = CreateNewMenuItem(plugin);
			item.DataContext = plugin;
			// The plugin name fills {0}; the resource string is used when no format was set.
			item.Header = string.Format(HeaderStringFormat ?? GUIUtils.GetStringResource("ExportToPlaylist_StringFormat"), plugin.Name);

			item.Click += OnMenuItemExportPlaylist_Click;

			return item;
		}

		protected abstract MenuItem CreateNewMenuItem(SearchPluginInfo plugin);

		public void ClearItems()
		{
			if (ParentMenu == null)
				return;

			var parentCollection = ParentMenu.Items;
			addedItems.ForEach(i => parentCollection.Remove(i));
			addedItems.Clear();
		}

		void OnMenuItemExportPlaylist_Click(object sender, RoutedEventArgs e)
		{
			// The plugin is read back from the DataContext set in CreateItem.
			var pluginInfo = (sender as FrameworkElement).DataContext as SearchPluginInfo;
			OnExportToPlaylist(pluginInfo, sender);
		}

		protected virtual void OnExportToPlaylist(SearchPluginInfo searchPluginInfo, object originalSender)
		{
			var e = new ExportClickedEventArgs(searchPluginInfo, originalSender);
			ExportClicked?.Invoke(this, e);

			// Skipped when any handler set Cancel, as the wishlist menu does to defer the export.
			if (e.Cancel == false)
				ExportToPlaylist(searchPluginInfo);
		}

		public void ExportToPlaylist(SearchPluginInfo searchPluginInfo)
		{
			// The nested initializer sets SelectedPlugin on the existing BusinessLogic.DataModel
			// instead of creating new objects.
			var exportPlaylistView = new ExportPlaylistView
			{
				BusinessLogic =
				{
					DataModel =
					{
						SelectedPlugin = searchPluginInfo
					}
				}
			};

			// The templist is built at click time, so it reflects the data as it is then.
			exportPlaylistView.BusinessLogic.SetTemplist(CreateTemplist(), MainWndStatus.Instance.CurrentTabSelection, CanTrackBeDisplayedOnTwoLines);

			ExportPlaylistView.AddToMainTab(exportPlaylistView);
		}
	}
}
