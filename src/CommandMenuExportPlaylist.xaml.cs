/*
 * Backs the command menu shown for items in the export-playlist list; its delete command removes
 * every search item related to the clicked menu item from the data model's TracksAndSearchResults
 * collection. The static helpers read the clicked CommandMenuItem's related items and narrow them
 * by type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TormeraComponents.Templist;
using BelsaTra.RSControls.CommandMenuFramework;
using SearchMusic;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for CommandMenuExportPlaylist.xaml
	/// </summary>
	public partial class CommandMenuExportPlaylist : CommandMenu
	{
		public CommandMenuExportPlaylist()
		{
			InitializeComponent();
		}

		public CommonPlayListImpl PlayList { get; internal set; }

		void Delete_Click(object sender, RoutedEventArgs e)
		{
			// The removal only happens when DataContext is an ExportPlaylistDataModel; otherwise
			// each iteration does nothing.
			foreach (var searchMusicItem in GetItems(sender))
			{
				(DataContext as ExportPlaylistDataModel)?.TracksAndSearchResults.Remove(searchMusicItem);
			}
		}

		static SearchMusicItemBase GetItem(object sender)
		{
			return (sender as CommandMenuItem).FirstRelatedItem as SearchMusicItemBase;
		}

		static SearchResultData GetSearchResult(object sender)
		{
			return GetItem(sender) as SearchResultData;
		}

		static IEnumerable<SearchMusicItemBase> GetItems(object sender)
		{
			// RelatedItems must be a List<object>, or the cast throws; entries that are not
			// SearchMusicItemBase are skipped by OfType.
			return ((List<object>)(sender as CommandMenuItem).RelatedItems).OfType<SearchMusicItemBase>();
		}

		static IEnumerable<SearchResultData> GetSearchResults(object sender)
		{
			return GetItems(sender).OfType<SearchResultData>();
		}
	}
}
