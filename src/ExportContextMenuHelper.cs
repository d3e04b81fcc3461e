/*
 * Adapts ExportMenuHelper to a WPF ContextMenu. The plugin entries are inserted each time the menu
 * opens and removed when it closes, so every opening reflects the current plugins and veto. Icons
 * are Images built from the plugin's image file, sized from a resource and offset by IconMargin.
 * The owning IExportPlaylistFromContextMenu supplies both the templist and the two-line display
 * setting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TormeraComponents.Templist;
using BelsaTra.Utils;
using SearchMusic;

namespace CytaRo
{
	class ExportContextMenuHelper : ExportMenuHelper
	{
		ContextMenu contextMenu;
		readonly IExportPlaylistFromContextMenu exportPlaylistFromContextMenu;

		/// <summary>
		/// The negative left margin pulls the icon 15 units to the left, with 5 units of space
		/// before the header.
		/// </summary>
		public Thickness IconMargin { get; set; } = new Thickness(-15, 0, 5, 0);

		public ExportContextMenuHelper(IExportPlaylistFromContextMenu exportPlaylistFromContextMenu)
		{
			this.exportPlaylistFromContextMenu = exportPlaylistFromContextMenu;
		}

		protected override bool CanTrackBeDisplayedOnTwoLines => exportPlaylistFromContextMenu.CanTrackBeDisplayedOnTwoLines;

		public void Initialize(ContextMenu contextMenu, MenuItem menuItem = null)
		{
			this.contextMenu = contextMenu;
			ParentMenu = menuItem ?? (contextMenu as ItemsControl);

			contextMenu.Opened += (s, e) => AddItems();
			// Closing removes exactly the entries added on open.
			contextMenu.Closed += (s, e) => ClearItems();
		}

		protected override MenuItem CreateNewMenuItem(SearchPluginInfo plugin)
		{
			// The same value is used for both width and height, so the icon is square.
			double iconContentSize = GUIUtils.GetDoubleResource("Double_IconContentSize_Menu", 20);

			return new MenuItem
			{
				Icon = new Image
				{
					Width = iconContentSize,
					Height = iconContentSize,
					Margin = IconMargin,
					Stretch = Stretch.UniformToFill,
					Source = ImageUtils.GetImageFromFile(plugin.ImagePath),
				}
			};
		}

		protected override LogicalTemplist OnCreateTemplist()
		{
			return exportPlaylistFromContextMenu.CreateTemplist();
		}

		protected override void OnExportToPlaylist(SearchPluginInfo searchPluginInfo, object originalSender)
		{
			// The menu is closed before the export view opens; its Closed handler then clears the
			// inserted entries.
			contextMenu.IsOpen = false;
			base.OnExportToPlaylist(searchPluginInfo, originalSender);
		}
	}
}
