/*
 * Drives the context menu shown for tracks and files. Selected objects are flattened into
 * individual files and tracks before any command sees them. Submenus that depend on the current
 * data (append to playlist, unify genres, set genre) are rebuilt on every opening. Loading the
 * menu binds it to the enclosing playlist and prunes device copy targets. A single file with
 * problems gets an error panel. Public static builders fill any supplied list with genre, album,
 * artist, number or plain-text dropdown items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TormeraComponents.MM;
using TormeraComponents.Templist;
using CytaRo.Common;
using CytaRo.Favorites;
using jData;
using ManagedConfig;
using ManagedInterfaces;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.TabPlaylists;
using MediaManager.ViewModel;
using NewArtistBrowser;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using CommandMenu = BelsaTra.RSControls.CommandMenuFramework.CommandMenu;
using CommandMenuItem = BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem;
// ReSharper disable UnusedMember.Global
// ReSharper disable MemberCanBeProtected.Global

namespace CytaRo.MediaManager
{
	public partial class CommandMenuTracks : CommandMenu
	{
		public static readonly DependencyProperty OriginalRelatedItemsProperty =
			DependencyProperty.Register(nameof(OriginalRelatedItems), typeof(List<object>), typeof(CommandMenuTracks));
		public List<object> OriginalRelatedItems { get => (List<object>)GetValue(OriginalRelatedItemsProperty); set => SetValue(OriginalRelatedItemsProperty, value); }

		/// <summary>
		/// Flattens the raw selection into files and tracks: a FileVm or MediaTrack is kept as is,
		/// a group contributes its Tracks, a files provider contributes its Files, and anything
		/// else is dropped. The HashSet removes duplicates, so selecting track A together with a
		/// group holding A and B yields {A, B}, in no guaranteed order.
		/// </summary>
		protected override List<object> OnFilterRelatedItems(List<object> items)
		{
			var result = new HashSet<object>();

			foreach (object item in items)
			{
				switch (item)
				{
					case FileVm fileVm:
						result.Add(fileVm);
						continue;
					case MediaTrack track:
						result.Add(track);
						continue;
					// Tested ahead of the GroupRichItem case so that a null group contributes
					// nothing.
					case NullGroupRichItem:
						continue;
					case GroupRichItem groupRichItem:
						result.UnionWith(groupRichItem.Tracks);
						continue;
					case IFilesProvider filesProvider:
						result.UnionWith(filesProvider.Files);
						continue;
				}
			}

			return base.OnFilterRelatedItems(result.ToList());
		}

		public static readonly DependencyProperty CurrentPlaylistProperty =
			DependencyProperty.Register(nameof(CurrentPlaylist), typeof(PlaylistVm), typeof(CommandMenuTracks));

		/// <summary>
		/// Set only in OnLoaded from the enclosing PlaylistControl; BuildApendToPlaylistItems uses
		/// it to keep a playlist out of its own append list.
		/// </summary>
		public PlaylistVm CurrentPlaylist { get => (PlaylistVm)GetValue(CurrentPlaylistProperty); private set => SetValue(CurrentPlaylistProperty, value); }

		/// <summary>
		/// Used by EditFile_Click to select the clicked ListBoxItem before the editor opens.
		/// </summary>
		public CommonPlayListImpl PlayList { get; internal set; }

		public CommandMenuTracks()
		{
			InitializeComponent();

			// The export entries are inserted after ExportToSeparator. Clicking one stores its
			// header in config, where LastUsedExportItem_Loaded later looks it up.
			var pfcm = new ExportCommandMenuHelper(new ExportPlaylistFromCommandMenu())
			{
				PreviousItem = ExportToSeparator,
				UseSeparator = true,
			};
			pfcm.ExportClicked += (s, e) =>
			{
				CommonConfig.Instance.LastUsedExportItem = (e.OriginalSender as CommandMenuItem)?.Header as string;
			};
			pfcm.Initialize(this, ExportToItem);

			FreewareAddsMenuHelper.Initialize(this, "FileMenuItem");
		}

		/// <summary>
		/// Null when the DataContext is not a TabBaseVm, which is why callers reach Commands
		/// through "?.".
		/// </summary>
		public TabBaseVm Vm => DataContext as TabBaseVm;

		public PlaylistsTabVm PlaylistsTabVm => MoManager.Instance.MainVm.PlaylistsTabVm;

		#region Overlay-specific options

		/// <summary>
		/// WPF does not invoke the change callback for the default value. DeleteItem and
		/// RemoveFromPlaylist therefore keep their markup settings until this property actually
		/// changes.
		/// </summary>
		public static readonly DependencyProperty PreferRemoveOverDeleteInOverlayProperty =
			DependencyProperty.Register(nameof(PreferRemoveOverDeleteInOverlay), typeof(bool), typeof(CommandMenuTracks),
				new PropertyMetadata(false, OnPreferRemoveOverDeleteInOverlay));

		public bool PreferRemoveOverDeleteInOverlay { get => (bool)GetValue(PreferRemoveOverDeleteInOverlayProperty); set => SetValue(PreferRemoveOverDeleteInOverlayProperty, value); }

		static void OnPreferRemoveOverDeleteInOverlay(DependencyObject d, DependencyPropertyChangedEventArgs e) => (d as CommandMenuTracks).OnPreferRemoveOverDeleteInOverlayChanged();
		/// <summary>
		/// When true, Delete becomes the multi-track overlay delete and Remove takes over the plain
		/// overlay delete with a remove icon. When false, Delete is the plain overlay delete and
		/// Remove is the overlay remove without an icon.
		/// </summary>
		void OnPreferRemoveOverDeleteInOverlayChanged()
		{
			var preferRemove = PreferRemoveOverDeleteInOverlay;

			DeleteItem.CommandType = preferRemove ? CommandTypes.OverlayDeleteMultipleTracks : CommandTypes.OverlayDeleteTracks;
			RemoveFromPlaylist.CommandType = preferRemove ? CommandTypes.OverlayDeleteTracks : CommandTypes.OverlayRemoveTracks;
			RemoveFromPlaylist.Icon = preferRemove ? GUIUtils.GetResource("ic_pathGeometry_remove") : null;
		}

		#endregion

		#region IsArtistsColumn

		public static readonly DependencyProperty IsArtistsColumnProperty =
			DependencyProperty.Register("IsArtistsColumn", typeof(bool), typeof(CommandMenuTracks));

		public bool IsArtistsColumn { get => (bool)GetValue(IsArtistsColumnProperty); set => SetValue(IsArtistsColumnProperty, value); }

		#endregion

		/// <summary>
		/// Shows error details only when the initial selection is exactly one item resolving to a
		/// MediaFileVm whose FileError is not empty. Every other case writes null to both
		/// properties, clearing what an earlier target left behind.
		/// </summary>
		protected override void OnRelatedItemsChanged()
				{
			base.OnRelatedItemsChanged();

			object itemInfo = null;
			object iconResource = null;

			if (InitialRelatedItems.Count == 1 && CommandsCenterBase.GetFile(InitialRelatedItems[0]) is MediaFileVm mediaFile)
			{
				var fileError = mediaFile.FileError;
				if (!fileError.IsEmpty)
				{
					// The error's Type object becomes the icon of the dismiss-issue entry.
					iconResource = fileError.Type;
					itemInfo = new ContentControl
					{
						MaxWidth = 170,
						Content = fileError,
						ContentTemplate = GUIUtils.GetResource("Template_FileErrorCollection_Full") as DataTemplate,
					};
				}
			}

			ItemInfo = itemInfo;
			DismissIssueItem.Icon = iconResource;
		}

		#region SubmenuOpened

		/// <summary>
		/// Runs on every opening so the generated entries follow the current playlists, genres and
		/// selection.
		/// </summary>
		protected override void OnSubmenuOpened(RoutedEventArgs e)
		{
			BuildApendToPlaylistItems();
			BuildUnifyGenresItems();
			BuildSetGenreItems();

			base.OnSubmenuOpened(e);
		}

		/// <summary>
		/// The first two children come from markup and are kept. Entries generated by an earlier
		/// opening are removed before the list is rebuilt.
		/// </summary>
		void BuildApendToPlaylistItems()
		{
			var item = AppendToPlaylist;
			while (item.Items.Count > 2)
			{
				item.Items.RemoveAt(2);
			}

			// One entry is added per user playlist except the one the menu was opened in. ToList
			// takes a snapshot before items are added.
			foreach (var p in PlaylistsTabVm.UserPlaylists.Where(p => p != CurrentPlaylist).Select(p => p.Playlist as UserPlaylist).ToList())
			{
				var items = item.Items;
				items.Add(new CommandMenuItem
				{
					Header = p.Name,
					Command = PlaylistsTabVm.Commands.GetAddToPlaylist(p),
				});
			}
		}

		/// <summary>
		/// Visible only when the first related item is a MediaFileVm with an artist whose files
		/// span at least two genres. Groups are ordered by size. For example, with 5 Rock and 2 Pop
		/// files, "Rock (5 …)" sets the 2 Pop files to Rock, and "Pop (2 …)" sets the 5 Rock files
		/// to Pop.
		/// </summary>
		void BuildUnifyGenresItems()
		{
			var item = UnifyGenres;
			item.Items.Clear();
			item.IsItemVisible = true;
			item.ResetRelatedItems();

			if (ItemFilters.GetFile(item.FirstRelatedItem) is not MediaFileVm mediaFileVm || mediaFileVm.ArtistToUse is null)
			{
				item.IsItemVisible = false;
				return;
			}

			item.Header = string.Format(GUIUtils.GetStringResource("ItemDisplay_TagsAndEditMenu_UnifyGenres_Enabled_StringFormat"), mediaFileVm.ArtistToUse.Name);

			var groupingByGenre = mediaFileVm.ArtistToUse.MediaFiles.GroupBy(f => f.Genre)
				.OrderByDescending(g => g.Count()).ToList();

			if (groupingByGenre.Count < 2)
			{
				item.IsItemVisible = false;
				return;
			}

			foreach (var group in groupingByGenre)
			{
				var genre = group.Key;
				var worksCount = group.Count();

				var worksLabel = worksCount == 1
					? GUIUtils.GetStringResource("cmf_Edit_UnifyGenre_SingleTrack")
					: string.Format(GUIUtils.GetStringResource("cmf_Edit_UnifyGenre_MultipleTracks_StringFormat"), worksCount);
				// Files without a genre form a group keyed by null. That group gets the no-genre
				// label and passes a null genre name to the command.
				var header = (genre?.Name ?? GUIUtils.GetStringResource("cmf_Edit_UnifyGenre_NoGenre")) + " (" + worksLabel + ")";

				var items = item.Items;
				items.Add(new CommandMenuItem
				{
					Header = header,
					Command = Vm?.Commands.GetSetGenreTo(genre?.Name),
					CommandParameter = mediaFileVm.ArtistToUse.MediaFiles.Where(f => f.Genre != genre).OfType<object>().ToList()
				});
			}
		}

		/// <summary>
		/// Cleared on every opening but filled only while SetGenre is visible. Local genres come
		/// first, most-used first, followed by the catalog tree, where genres absent locally are
		/// marked invalid.
		/// </summary>
		void BuildSetGenreItems()
		{
			var item = SetGenre;
			item.Items.Clear();
			if (!item.IsItemVisible)
			{
				return;
			}

			// full list of local genres
			var localGenres = MMHolder.DataProvider.Genres
				.OrderByDescending(g => g.FilesCount)
				.Select(g => g.Name).ToList();

			// show local genres
			BuildLocalGenreItems(item.Items, localGenres, OnSelectGenre);

			// build shared menu items
			var genreItems = BuildGenreItems(g => OnSelectGenre(g.GenreDisplayName));

			// mark genre items that are not among the local genres
			MarkNotAvailableGenres(genreItems, localGenres);

			var popupBorderStyle = GUIUtils.GetResource("CommandMenu_PopupBorderStyle") as Style;
			foreach (var i in genreItems)
			{
				item.Items.Add(i);
				i.SubMenuBorderStyle = popupBorderStyle;
			}
		}

		/// <summary>
		/// Closes the flyout before running the command, so the menu closes even when no command is
		/// available. The genre is applied to the whole filtered selection.
		/// </summary>
		void OnSelectGenre(string genre)
		{
			var command = Vm?.Commands.GetSetGenreTo(genre);

			HideFlyout();

			if (command is null)
			{
				return;
			}

			command.Execute(RelatedItems);
		}

		/// <summary>
		/// Turns the flat genre list, minus "Charts", into top-level items and grouped submenus. An
		/// entry without MajorGenre stands alone and ends the current group. A new header is
		/// created whenever MajorGenre differs from the previous entry's, so non-adjacent repeats
		/// produce two headers. For example, [Punk(Rock), Metal(Rock), Jazz()] gives [Rock ▸ Punk,
		/// Metal; Jazz].
		/// </summary>
		public static List<SearchProposalDropdownMenuItem> BuildGenreItems(Action<GenreItem> onSelectGenre)
		{
			var result = new List<SearchProposalDropdownMenuItem>();

			var allGenres = ArtistsDataProvider.getAllGenresAndSuperGenres();

			string currentMajorGenre = string.Empty;
			SearchProposalDropdownMenuItem dmi = null;
			foreach (var genreItem in allGenres.Where(g => !g.GenreDisplayName.Equals("Charts")))
			{
				var genreMenuItem = new SearchProposalDropdownMenuItem { IsGenreItem = true, Header = genreItem.GenreDisplayName };
				if (string.IsNullOrEmpty(genreItem.MajorGenre))
				{
					dmi = null;
					currentMajorGenre = string.Empty;
					result.Add(genreMenuItem);
					continue;
				}

				if ((dmi is null) || (!currentMajorGenre.Equals(genreItem.MajorGenre)))
				{
					dmi = new SearchProposalDropdownMenuItem { IsGenreItem = true, Width = wrappingContextMenuColumnWidth };
					result.Add(dmi);
					dmi.Header = currentMajorGenre = genreItem.MajorGenre;
				}

				if (!genreItem.IsSuperGenre)
				{
					// Marking the click handled keeps it from reaching the header's handler as
					// well.
					genreMenuItem.Click += (s, e) => { onSelectGenre(genreItem); e.Handled = true; };
					dmi.Items.Add(genreMenuItem);
					genreMenuItem.Icon = new Image();
				}
				else
				{
					// A super-genre entry adds no child of its own. It makes its group header
					// clickable and gives it the genre image.
					dmi.Click += (o, e) => onSelectGenre(genreItem);
					dmi.Icon = new Image { Source = ImageUtils.GetImageFromUrl(genreItem.GenreDisplayImageUrl) };
				}
			}

			return result;
		}

		/// <summary>
		/// Up to 15 genres are all shown. Above 15, only the first 10 are shown, followed by a
		/// show-all entry. For example, 20 genres give 10 items plus show-all, and clicking it
		/// inserts the remaining 10 where show-all stood. Fewer than 10 genres get full-row width,
		/// otherwise column width.
		/// </summary>
		public static void BuildLocalGenreItems(IList targetList, List<string> localGenres, Action<string> onSelectGenre)
		{
			if (localGenres.Count == 0)
			{
				return;
			}

			var genresToShow = localGenres.Count > 15 ? 10 : localGenres.Count;

			var genreItems = new List<object>();
			foreach (var genre in localGenres.Take(genresToShow))
			{
				var menuItem = new SearchProposalDropdownMenuItem
				{
					Header = genre,
					Width = localGenres.Count < 10 ? wrappingContextMenuWithTwoColumnsWidth : wrappingContextMenuColumnWidth
				};
				menuItem.Click += (o, e) => onSelectGenre?.Invoke(genre);
				genreItems.Add(menuItem);
			}

			if (localGenres.Count > genresToShow)
			{
				var showAllItem = new SearchProposalDropdownMenuItem { Header = GUIUtils.GetStringResource("IDS_SHOW_ALL"), Width = wrappingContextMenuWithTwoColumnsWidth };
				genreItems.Add(showAllItem);
				// Handled so the menu does not treat the click as a selection. The sender is the
				// show-all item, whose position in targetList marks where the rest go.
				showAllItem.Click += (o, e) =>
				{
					e.Handled = true;
					int itemIndex = targetList.IndexOf(o);
					targetList.RemoveAt(itemIndex);

					List<object> items = new(localGenres.Count - genresToShow);
					foreach (var genre in localGenres.Skip(genresToShow))
					{
						var menuItem = new SearchProposalDropdownMenuItem { Header = genre, Width = wrappingContextMenuColumnWidth };
						menuItem.Click += (o, e) => onSelectGenre?.Invoke(genre);
						items.Add(menuItem);
					}

					if (targetList is IRangeCollection rc)
					{
						rc.InsertRange(itemIndex, items);
					}
					else
					{
						// itemIndex is incremented per insert, which keeps the inserted genres in
						// their original order.
						items.ForEach(i => targetList.Insert(itemIndex++, i));
					}
				};
			}

			genreItems.Add(new Separator { Width = wrappingContextMenuWithTwoColumnsWidth });
			if (targetList is IRangeCollection rangeCollection)
			{
				rangeCollection.AddRange(genreItems);
			}
			else
			{
				genreItems.ForEach(i => targetList.Add(i));
			}
		}

		/// <summary>
		/// A header or child is valid when its text matches an allowed genre, ignoring case. A null
		/// allowedGenres makes everything valid, because null?.Any yields null, which is not false.
		/// A header reports valid children when at least one child is valid.
		/// </summary>
		public static void MarkNotAvailableGenres(IEnumerable<SearchProposalDropdownMenuItem> items, List<string> allowedGenres)
		{
			foreach (var genreItem in items.Where(i => i.IsGenreItem))
			{
				List<SearchProposalDropdownMenuItem> subGenreItems = genreItem.Items.OfType<SearchProposalDropdownMenuItem>().ToList();
				subGenreItems.ForEach(c => MarkNotAvailable(c));
				MarkNotAvailable(genreItem);

				genreItem.HasValidChildren = subGenreItems.Any(c => c.IsValid);

				void MarkNotAvailable(SearchProposalDropdownMenuItem genreItem)
				{
					var header = genreItem.Header as string;
					genreItem.IsValid = allowedGenres?.Any(g => string.Equals(g, header, StringComparison.CurrentCultureIgnoreCase)) != false;
				}
			}
		}

		public static void AddSeparator(IList targetList) =>
			targetList.Add(new Separator { Width = wrappingContextMenuWithTwoColumnsWidth });

		public static void AddLabel(IList targetList, string text) =>
			targetList.Add(new TextBlock { Text = text, Width = wrappingContextMenuWithTwoColumnsWidth, Tag = "Label" });

		/// <summary>
		/// ToList takes a snapshot first because the loop removes from the same list. Every
		/// TextBlock with that text is removed, not only the first.
		/// </summary>
		public static void RemoveLabel(IList targetList, string text)
		{
			foreach (var tb in targetList.OfType<TextBlock>().Where(tb => tb.Text == text).ToList())
			{
				targetList.Remove(tb);
			}
		}

		/// <summary>
		/// Each album shows the placeholder icon until the item loads. The image binding is
		/// attached only then, so albums whose item never loads never resolve their images.
		/// </summary>
		public static void BuildLocalAlbumItems(IRangeCollection targetList, List<AlbumVm> localAlbums, Action<string> onSelectAction)
		{
			if (localAlbums.Count == 0)
			{
				return;
			}

			var albumItems = new List<object>(localAlbums.Count);
			var imageIcon = GUIUtils.GetResource("ic_pathGeometry_media_album");
			foreach (var album in localAlbums)
			{
				var menuItem = new SearchProposalDropdownMenuItem
				{
					Header = album.Name,
					Width = wrappingContextMenuColumnWidth,
					IconPlaceholder = imageIcon
				};

				menuItem.Loaded += (_, _) => menuItem.SetBinding(MenuItem.IconProperty, new Binding
				{
					Source = album,
					Path = new PropertyPath(nameof(AlbumVm.ImagePaths)),
					Converter = new GetStringCollection(),
				});

				menuItem.Click += (_, _) => onSelectAction?.Invoke(album.Name);

				albumItems.Add(menuItem);
			}

			targetList.AddRange(albumItems);
		}

		/// <summary>
		/// Server albums whose name already appears as a dropdown header in targetList are skipped,
		/// so local entries added first take precedence. Only names present before the call are
		/// checked, so repeats inside sourceList are all added. Server entries are marked not
		/// valid.
		/// </summary>
		public static void BuildServerAlbumItems(IRangeCollection targetList, List<jData.media.Album> sourceList, Action<string> onSelectAction)
		{
			if (sourceList.Count == 0)
			{
				return;
			}

			var albumItems = new List<object>(sourceList.Count);
			var imageIcon = GUIUtils.GetResource("ic_pathGeometry_media_album");

			var usedNames = targetList.OfType<SearchProposalDropdownMenuItem>().Select(m => m.Header).OfType<string>().ToHashSet();

			foreach (var album in sourceList)
			{
				if (usedNames.Contains(album.name))
				{
					continue;
				}

				var menuItem = new SearchProposalDropdownMenuItem
				{
					Header = album.name,
					Icon = album.coverUrl,
					IconPlaceholder = imageIcon,
					IsValid = false,
					Width = wrappingContextMenuColumnWidth
				};
				menuItem.Click += (s, e) => onSelectAction?.Invoke(album.name);
				albumItems.Add(menuItem);
			}

			targetList.AddRange(albumItems);
		}

		/// <summary>
		/// Same pattern as the local albums, with a circular icon bound to the artist's ImagePath
		/// once the item loads.
		/// </summary>
		public static void BuildLocalArtistItems(IRangeCollection targetList, List<ArtistVm> localArtists, Action<string> onSelectAction)
		{
			if (localArtists.Count == 0)
			{
				return;
			}

			var artistItems = new List<object>(localArtists.Count);
			var imageIcon = GUIUtils.GetResource("ic_pathGeometry_media_artist");
			foreach (var artist in localArtists)
			{
				var menuItem = new SearchProposalDropdownMenuItem
				{
					Header = artist.Name,
					Width = wrappingContextMenuColumnWidth,
					IconPlaceholder = imageIcon,
					IsCircleIcon = true,
				};

				menuItem.Loaded += (_, _) => menuItem.SetBinding(MenuItem.IconProperty, new Binding(nameof(ArtistVm.ImagePath)) { Source = artist });

				menuItem.Click += (_, _) => onSelectAction?.Invoke(artist.Name);

				artistItems.Add(menuItem);
			}

			targetList.AddRange(artistItems);

		}

		/// <summary>
		/// Server artists are deduplicated by name against string headers already in targetList and
		/// marked not valid. As with albums, repeats within sourceList itself are not filtered.
		/// </summary>
		public static void BuildServerArtistItems(IRangeCollection targetList, List<jData.media.Artist> sourceList, Action<string> onSelectAction)
		{
			if (sourceList.Count == 0)
			{
				return;
			}

			var artistItems = new List<object>(sourceList.Count);

			var usedNames = targetList.OfType<SearchProposalDropdownMenuItem>().Select(m => m.Header as string).NotNull().ToHashSet();

			var imageIcon = GUIUtils.GetResource("ic_pathGeometry_media_artist");
			foreach (var artist in sourceList)
			{
				if (usedNames.Contains(artist.artist))
				{
					continue;
				}

				var menuItem = new SearchProposalDropdownMenuItem
				{
					Header = artist.artist,
					Icon = artist.coverUrl,
					IsCircleIcon = true,
					IconPlaceholder = imageIcon,
					IsValid = false,
					Width = wrappingContextMenuColumnWidth,
				};
				menuItem.Click += (s, e) => onSelectAction?.Invoke(artist.artist);
				artistItems.Add(menuItem);

			}

			targetList.AddRange(artistItems);
		}

		/// <summary>
		/// Items get half the column width. Header and callback both use the item's ToString text.
		/// </summary>
		public static void BuildNumberSequenceItems(IRangeCollection targetList, IEnumerable sourceList, Action<string> onSelectAction)
		{
			var localItems = new List<object>();
			foreach (var item in sourceList)
			{
				var number = item;
				var menuItem = new SearchProposalDropdownMenuItem
				{
					Header = item.ToString(),
					Width = wrappingContextMenuColumnWidth / 2
				};
				menuItem.Click += (s, e) => onSelectAction?.Invoke(number.ToString());
				localItems.Add(menuItem);
			}
			targetList.AddRange(localItems);
		}

		public static void BuildItemsFromList(IEnumerable<string> sourceList, IRangeCollection targetList, Action<string> onSelectAction)
		{
			var items = sourceList.Select(i =>
				{
					var si = new SearchProposalDropdownMenuItem { Header = i, Width = wrappingContextMenuColumnWidth };
					return si;
				}).ToList();

			items.ForEach(i =>
			{
				i.Click += (s, e) => onSelectAction?.Invoke(i.Header as string);
			});

			targetList.AddRange(items);
		}

		#endregion

		#region CopyTo commands processing

		#region ExportTo

		/// <summary>
		/// Finds the export entry whose header equals the saved last-used header. The shortcut is
		/// hidden when there is no match or the match is collapsed.
		/// </summary>
		private void LastUsedExportItem_Loaded(object sender, RoutedEventArgs e)
		{
			var lastUseItem = sender as CommandMenuItem;

			//search the item between export items with same header
			var linkedItem = ExportToItem.Items.OfType<CommandMenuItem>().FirstOrDefault(i => i.Header.ToString() == CommonConfig.Instance.LastUsedExportItem);

			if (linkedItem is null || linkedItem.Visibility == Visibility.Collapsed)
			{
				lastUseItem.Visibility = Visibility.Collapsed;
				return;
			}

			lastUseItem.Header = string.Format(GUIUtils.GetStringResource("cmf_ExportTo_StringFormat"), linkedItem.Header);
			// A FrameworkElement icon is cloned because one visual element cannot sit in two menu
			// items at once.
			lastUseItem.Icon = (linkedItem.Icon as FrameworkElement)?.XamlClone() ?? linkedItem.Icon;
			// Entries without a Command are reproduced by raising Click on the original entry, so
			// its own handlers run.
			lastUseItem.Command = linkedItem.Command ?? new RelayCommand(() => linkedItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent)));
			lastUseItem.Visibility = Visibility.Visible;
		}

		#endregion

		#region CopyTo

		/// <summary>
		/// Prunes device submenus of every CopyTo item in the visual tree except the overlay and
		/// flyout ones, and only those whose submenu was expected to open. A device whose
		/// DataContext is not a DeviceVm throws ProgrammerError.
		/// </summary>
		void BuildCopyToCommands()
		{
			CopyToCommandMenuItem overlayItem = OverlayCopyToItem;
			CopyToCommandMenuItem flyoutItem = FlyoutCopyToItem;
			List<FileVm> files = ItemFilters.GetFiles(RelatedItems);

			foreach (var i in GUIUtils.FindVisualChildren<CopyToCommandMenuItem>(this).Where(i => i != overlayItem && i != flyoutItem))
			{
				if (!i.ExpectedSubmenuOpened)
				{
					continue;
				}

				if (i.BindingTarget == nameof(DeviceVm.IsAvailable))
				{
					// A device stays only if some selected file lives on another device. For
					// example, if both files are on device X, X is removed. With no files at all,
					// every device is removed.
					foreach (var menuItem in i.Items.OfType<CommandMenuItem>().Where(m => !files.Any(f =>
							m.DataContext is DeviceVm d ? f.Device != d : throw new ProgrammerError())
					).ToList())
					{
						i.Items.Remove(menuItem);
					}
				}
				else if (i.BindingTarget == nameof(DeviceVm.HasFile) && files.Any())
				{
					// Runs only with at least one file. A device stays only if it lacks the hash
					// of some selected file.
					foreach (var menuItem in i.Items.OfType<CommandMenuItem>().Where(m => !files.Any(f =>
							m.DataContext is DeviceVm d ? !FileHashCache.ContainsHash(d.Device, f.Entity.Hash) : throw new ProgrammerError())
					).ToList())
					{
						i.Items.Remove(menuItem);
					}
				}

				i.ResetRelatedItems();
			}
		}

		/// <summary>
		/// Read once per type. Every builder here sizes its items with one of these two widths.
		/// </summary>
		private static readonly double wrappingContextMenuWithTwoColumnsWidth = GUIUtils.GetDoubleResource("WrappingContextMenuWithTwoColumnsWidth", 460);
		private static readonly double wrappingContextMenuColumnWidth = GUIUtils.GetDoubleResource("WrappingContextMenuColumnWidth", 229);

		#endregion

		#endregion

		#region Common handlers

		/// <summary>
		/// Binds to the enclosing playlist before pruning copy targets and refreshing views. The
		/// remove-from-playlist command is replaced only for user playlists.
		/// </summary>
		protected override void OnLoaded()
		{
			base.OnLoaded();

			CurrentPlaylist = this.FindAncestor<PlaylistControl>(null)?.CurrentPlaylist;
			if (CurrentPlaylist?.Playlist is UserPlaylist userPlaylist)
			{
				RemoveFromPlaylist.Command = PlaylistsTabVm.Commands.GetRemoveFromPlaylist(userPlaylist);
			}

			BuildCopyToCommands();
			RefreshViews();

			// Rewritten only when a format is already set. The tracks wording is used when every
			// file is a music MediaFileVm, which also holds for an empty selection.
			if (!string.IsNullOrEmpty(ItemsInfoStringFormat))
			{
				var formatKey = ItemFilters.GetFiles(RelatedItems).All(f => f is MediaFileVm mediaFile && mediaFile.Entity.IsMusic)
					? "cmf_MultipleTracks_StringFormat"
					: "cmf_MultipleItems_StringFormat";
				ItemsInfoStringFormat = GUIUtils.GetStringResource(formatKey);
			}
		}

		void CommandMenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
		{
			Utils.ContextMenuSeparatorHelper.TrimSeparators(sender as ItemsControl);
		}

		private void ExportItem_Click(object sender, RoutedEventArgs e)
		{
			CommonConfig.Instance.LastUsedExportItem = (sender as CommandMenuItem).Header as string;
		}

		/// <summary>
		/// Rejects a container unless the mouse is really over its border; AlbumGroupRichItem
		/// containers are let through regardless. A container in inline edit mode is rejected too.
		/// </summary>
		protected override bool PassItemContainer(FrameworkElement container)
		{
			if (container is null)
			{
				return false;
			}

			//material check for control over border
			bool mouseIsOverBorder = true;
			if (container is System.Windows.Controls.TreeViewItem)
			{
				// For tree items, the border inside PART_Header is tested, so the area of expanded
				// children does not count as hovering the item.
				var header = GUIUtils.FindVisualChildren<FrameworkElement>(container).FirstOrDefault(f => f.Name == "PART_Header");
				var border = header?.FindAncestor<Border>(b => b.IsVisualChildOf(container));
				mouseIsOverBorder = border is null || border.IsMouseReallyOver();
			}
			else
			{
				var border = container.FindVisualChild<Border>();
				mouseIsOverBorder = border is null || border.IsMouseReallyOver();
			}

			if (!mouseIsOverBorder && container.DataContext is not AlbumGroupRichItem)
			{
				return false;
			}

			//The item comes from InLineOverlay
			if (InlineEditorHelper.GetIsInlineEditMode(container))
			{
				return false;
			}

			return base.PassItemContainer(container);
		}

		#endregion

		#region Specific file handlers

		/// <summary>
		/// Selects the clicked ListBoxItem in PlayList before running the single-file editor on the
		/// menu item's related items. When the sender is not a CommandMenuItem or Vm is null, this
		/// only logs.
		/// </summary>
		private void EditFile_Click(object sender, RoutedEventArgs e)
		{
			var item = sender as CommandMenuItem;
			if (item is not null && Vm is not null)
			{
				var listBoxItem = item.CommandMenu?.Target as ListBoxItem;
				if (listBoxItem is not null)
				{
					PlayListForListBoxOrTreeView.SelectItem(listBoxItem, PlayList);
				}

				Vm.Commands.SingleFileEditor.Execute(item.RelatedItems);
			}
			else
			{
				Logger.kernelLog.Error($"!!!!!!!!!!!!!!! Unexpected menu item type {sender.GetType()} in EditFile_Click");
			}
		}

		private void ShowDuplicate_Click(object sender, RoutedEventArgs e)
		{
			if (GetTrackAndFile(sender, out MediaTrack track, out MediaFileVm file))
			{
				Vm?.Commands.ShowDuplicate(track, file);
			}
		}

		private void KeepOnlyThisVersion_Click(object sender, RoutedEventArgs e)
		{
			if (GetTrackAndFile(sender, out MediaTrack track, out MediaFileVm file))
			{
				Vm?.Commands.KeepOnlyThisVersion(track, file);
			}
		}

		/// <summary>
		/// The track comes from the DataContext of the ListBox the menu is registered on, and the
		/// file from the first related item. Returns true only when both are found.
		/// </summary>
		private static bool GetTrackAndFile(object sender, out MediaTrack mediaTrack, out MediaFileVm file)
		{
			var cmfItem = sender as CommandMenuItem;
			mediaTrack = (cmfItem.CommandMenu.RegisteredTarget as ListBox).DataContext as MediaTrack;
			file = cmfItem.FirstRelatedItem as MediaFileVm;
			return mediaTrack != null && file != null;
		}

		#endregion

		#region Server content hanle

		/// <summary>
		/// Builds an unnamed templist from the related items that resolve to a MediaFileVm; all
		/// other items are dropped.
		/// </summary>
		class ExportPlaylistFromCommandMenu : IExportPlaylistFromCommandMenu
		{
			public LogicalTemplist CreateTemplist(IEnumerable<object> relatedItems)
			{
				return new LogicalTemplist("", relatedItems.Select(ItemFilters.GetFile).OfType<MediaFileVm>().Select(i => LogicalTrack.CreateNew(i.Entity)));
			}
		}

		#endregion
	}
}
