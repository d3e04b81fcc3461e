/*
 * Adapts ExportMenuHelper to the command-menu framework. Plugin entries are CommandMenuItems
 * showing the plugin image, and they are added whenever the menu loads, followed by a menu
 * Refresh. The templist is built by the owning IExportPlaylistFromCommandMenu from the menu's
 * related items.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using TormeraComponents.Templist;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using SearchMusic;

namespace CytaRo
{
	class ExportCommandMenuHelper : ExportMenuHelper
	{
		CommandMenu commandMenu;
		readonly IExportPlaylistFromCommandMenu exportPlaylistFromCommandMenu;

		public ExportCommandMenuHelper(IExportPlaylistFromCommandMenu exportPlaylistFromCommandMenu)
		{
			this.exportPlaylistFromCommandMenu = exportPlaylistFromCommandMenu;
			HeaderStringFormat = GUIUtils.GetStringResource("ExportToPlaylist_Submenu_StringFormat");
		}

		/// <summary>
		/// Command menus always allow a track to be shown on two lines.
		/// </summary>
		protected override bool CanTrackBeDisplayedOnTwoLines => true;

		protected override MenuItem CreateNewMenuItem(SearchPluginInfo plugin)
		{
			return new CommandMenuItem
			{
				Icon = new MediaManager.MoImage
				{
					Path = plugin.ImagePath,
				},
			};
		}

		public void Initialize(CommandMenu commandMenu, MenuItem menuItem = null)
		{
			this.commandMenu = commandMenu;
			// Entries go into the given submenu item if one is passed, otherwise into the command
			// menu itself.
			ParentMenu = menuItem ?? (commandMenu as ItemsControl);

			commandMenu.Loaded += (s, e) => AddItems();
		}

		public override void AddItems()
		{
			base.AddItems();
			// Refresh runs after the base has inserted or removed entries.
			commandMenu.Refresh();
		}

		protected override LogicalTemplist OnCreateTemplist()
		{
			return exportPlaylistFromCommandMenu.CreateTemplist((List<object>)commandMenu.RelatedItems);
		}
	}
}
