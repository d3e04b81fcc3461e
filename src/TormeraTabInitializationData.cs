/*
 * Declares shared types for tab setup and capture screens. A struct carries a tab's parent grid,
 * disposables list and config wrapper. Enums cover selection steps, inline tag editing, global
 * actions and working modes. Interfaces give access to browsers, captured-item lists, command
 * menus, context menus and views. Nothing here holds logic; behaviour comes from the implementing
 * classes.
 */
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Mutable value type with public fields: copying it copies each field value, so both copies
    /// share the same grid and list, and a default instance has those two fields null.
    /// </summary>
    internal struct TormeraTabInitializationData
    {
        public Grid mainTabParent;
        public List<IDisposable> disposableMfcTabsList;
	    public RSConfigWrapper tormeraConfigInterface;
    }

	public enum AudioSelectionStep
	{
		Sites,
		Methods,
	}

	public enum AudioSorcesViewParentContainerMode
	{
		STATIONARY_MODE,
		FLYOUT_MODE				
	}		

	/// <summary>
	/// Lists the four editable tag fields in the same order as the middle members of EditTags.
	/// </summary>
	internal enum EditableTextBlockNames
	{
		trackNo,
		trackTitle,
		trackArtist,
		trackAlbum,
	}

	internal enum EditTags
	{
		/// <summary>
		/// The two move tags bracket the four field edits, so by ordinal TrackNoEdit is 1 and
		/// AlbumEdit is 4.
		/// </summary>
		MoveEditToPreviousItem,
		TrackNoEdit,
		TitleEdit,
		ArtistEdit,
		AlbumEdit,
		MoveEditToNextItem
	}
	
	public enum GlobalAction
	{
		SearchArtist,
		WishArtist,
		BrowseArtist,
		RadioStationsArtist,
		SearchMusicUniverse,
		SearchTopArtists,
		WishMusicUniverse,
		WishTopArtists,
		SearchTrack,
		WishTrack,
		SearchCompilation,
		WishCompilation,
		SaveMusic1,
		SaveMusic2,
		SaveVideo1,
		SaveVideo2,
		ImportSpotifyPlaylist,
		PlayBroadcastItem,
		ShowBroadcastItem
	}

	public interface ITormeraWebBrowser
	{
		bool onBeforeBrowse(CefSharp.IWebBrowser browserControl, CefSharp.IBrowser browser, CefSharp.IFrame frame, CefSharp.IRequest request, bool isRedirect);
		bool canOpenPopup();
	}

	public interface ICaptureAudioItemList
	{
		bool CanSaveSelectedItems();
		void SaveSelectedItems();
		bool CanStopSelectedItems();
		void StopSelectedItems();
		bool AskDeleteSelectedItems(bool deleteFromDisk);
		bool DeleteSelectedItems(bool deleteFromDisk);
		void JoinSelectedItems();
		List<Capture.CapturedItem> SelectedItems { get; }
	}

	public interface ICaptureVideoItemList
	{
		void DeleteSelectedItems();
		void DeleteAllItems();
		void SetSortOrder(CaptureVideoSortOrderViewModel.SortOrderItem sortOrderItem);
		List<Capture.CapturedItem> SelectedItems { get; }
		event System.Windows.RoutedEventHandler ItemSelectionChanged;
	}

	public interface ICommandMenuHost
	{
		CommandMenuMusicBase CommandMenu { get; set; }
	}

	public interface ICommandMenuWithWishes
	{
		BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem WishMenuItem { get; }
		BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem UnwishMenuItem { get; }

		System.Collections.Generic.IEnumerable<Wishlist.IWishableItem> GetWishItems(object sender);
	}

	public interface IContextMenuWrapperListener
	{
		object getMenuDataModel(ContextMenuWrapper menu);
		void onMenuItemClicked(ContextMenuWrapper menu, System.Windows.Controls.MenuItem menuItem);
	}

	public interface IMoView
	{
		MOP.UVItemListViewModel getItems();
		MOP.UVItemViewModel getSelectedItem();
		void setSelectedItem(MOP.UVItemViewModel item);
		MOP.UVItemViewModel getUVItemViewModel(System.Windows.RoutedEventArgs e);
		System.Windows.FrameworkElement getAdornedElement(System.Windows.RoutedEventArgs e);
	}



	/// <summary>
	/// REGULAR is member zero, so an unset field of this type reads as REGULAR.
	/// </summary>
	public enum SitesFactoryWorkingMode
	{
		REGULAR,
		SITE_HINTS_ONLY,
		DIRECT_DOWNLOADING_ONLY
	}

	/// <summary>
	/// Receives the same SortOrderItem type that ICaptureVideoItemList.SetSortOrder accepts.
	/// </summary>
	public delegate void SortOrderChangedDelegate(CaptureVideoSortOrderViewModel.SortOrderItem sortOrderItem);

	public enum VideoSelectionStep
	{
		Sites,
		Methods
	}

	public interface IRecordScreenVideoSessionStateChanger
	{
		void ChangeState(Capture.RecordScreenVideoSessionState state);

		bool IsLoopRecording { get; set; }
	}

	public delegate void RemainingTimeElapsedDelegate();

	public interface ISystemFullscreenWindowDetector
	{
		bool Detect();
	}

	/// <summary>
	/// Ready is member zero, the value of an unset eState.
	/// </summary>
	public enum eState
	{
		Ready,
		AddingFiles,
		Converting,
		Burning
	}
}
