/*
 * Code-behind for a subtitle editor view that builds a SubtitleEditorBusinessLogic around the
 * embedded player and binds the view model it exposes to this control. The constructor subscribes
 * to timeline and view-model property changes, list scrolling, inline-editor enter and exit events
 * and a messenger job message, which keeps the timeline chart, the player position and the entry
 * list in step. lastScrolledSubtitleItem and selectionFromChart are shared between these handlers
 * so that a change made by one side is not echoed back by the other. Mouse handlers on MainPanel
 * turn pixel positions into times and pass them to the drag handler or the player. Context-menu
 * and toolbar handlers edit entries, translate, rename, export, save and reset subtitle files.
 */
using TormeraBase;
using TormeraBase.Progress;
using TormeraComponents;
using TormeraComponents.FileEditor;
using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using TaskDialogResult = TaskDialogInterop.TaskDialogResult;
using TaskDialogSimpleResult = TaskDialogInterop.TaskDialogSimpleResult;
using DelayHelper = TormeraComponents.Utils.DelayHelper;
using CytaRo.Common;
using CytaRo.VideoEditor;
using GlobalPlayer;
using GalaSoft.MvvmLight.Messaging;
using ManagedInterfaces;
using ManagedInterfaces.EditableItems;
using ManagedInterfaces.FileInfo.SubtitleSync;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.SubtitleEditor;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.RSControls.Chart;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// A user control that edits the subtitles of a media file.
	/// </summary>
	public partial class SubtitlesUserControl : UserControl
	{
		#region Data as dependancy Properties

		/// <summary>
		/// Get-only and assigned once in the constructor; Vm and everything the handlers touch are
		/// reached through it, so it must be set before any of them run.
		/// </summary>
		public SubtitleEditorBusinessLogic BusinessLogic
		{
			get;
		}

		public SubtitlesEditorVm Vm => BusinessLogic.Vm;

	    /// <summary>
	    /// First MediaFileVm among the display data's files, or null when there is no view model,
	    /// no display data or no such file.
	    /// </summary>
	    public MediaFileVm? SingleMediaFileVm => Vm?.ItemDisplayData?.Files.OfType<MediaFileVm>().FirstOrDefault();

		#endregion // Data as dependancy Properties

		/// <summary>
		/// Entry most recently centred in the list, either by SyncEntriesToPosition or by the
		/// user's own scrolling or selection; SyncEntriesToPosition does nothing while the entry
		/// under the position is still this one, so repeated position updates do not keep
		/// re-scrolling or undo a manual scroll.
		/// </summary>
		ITimedSubtitleEntry lastScrolledSubtitleItem;
		/// <summary>
		/// Set just before a chart click assigns SelectedSubtitleEntry;
		/// OnSelectedSubtitleEntryChanged reads and resets it and then skips re-centring the
		/// timeline the user clicked on.
		/// </summary>
		bool selectionFromChart;

		/// <summary>
		/// Hysteresis for the button bar: collapse when the host is narrower than needed + 24,
		/// expand only when it is wider than needed + 72. With needed = 300 the bar collapses below
		/// 324 and expands above 372, and keeps its current state between them so it does not
		/// flicker.
		/// </summary>
		const double CollapseMargin = 24;
		const double ExpandMargin = 72;

		/// <summary>
		/// Each collapsible button's original Content and any binding on ContentProperty, captured
		/// once so expanding can restore exactly what the markup defined.
		/// </summary>
		readonly List<(WPFButton Button, object Content, BindingBase Binding)> collapsibleBarButtons = new();
		bool isBarCompact;

		public SubtitlesUserControl()
		{
			InitializeComponent();

			// Built from the player's Player object; Vm reads through BusinessLogic, so this must
			// come before the next line.
			BusinessLogic = new SubtitleEditorBusinessLogic(vlcPlayer.Player);

			var vm = Vm;
			DataContext = vm;
			subtitleSearchUserControl.DataContext = vm.SearchDialogVm;

			ExtendedScrollBar.Vm = vm.Timeline;
			// The extended scroll bar gets a callback into the business logic rather than a
			// reference to it.
			ExtendedScrollBar.StopAutoScroll = () => BusinessLogic.StopAutoScroll();

			if ( !ItemFilters.CanAutotag )
				buttonSearchSubtitles.Visibility = Visibility.Collapsed;

			// The list is synced through Dispatcher.BeginInvoke, so the sync runs as a queued
			// UI-thread operation instead of inside the property-change notification.
			vm.Timeline.PropertyChanged += ( s, e ) =>
			{
				if ( e.PropertyName == nameof( vm.Timeline.CurrentPosition ) )
				{
					Dispatcher.BeginInvoke( new Action( () => SyncEntriesToPosition( vm.Timeline.CurrentPosition ) ) );
				}
				else if ( e.PropertyName == nameof( vm.Timeline.CurrentInterval ) )
				{
					// While paused, moving the visible interval syncs the list to its midpoint,
					// e.g. start 10 and length 20 give 20; during playback only CurrentPosition
					// changes drive the list.
					if ( !vm.IsPlaying )
						Dispatcher.BeginInvoke( new Action( () => SyncEntriesToPosition( vm.Timeline.CurrentInterval.Start + vm.Timeline.CurrentInterval.Length / 2 ) ) );
				}
			};

            vm.PropertyChanged += ( s, e ) =>
			{
				if ( e.PropertyName == nameof( vm.SelectedSubtitleEntry ) )
					OnSelectedSubtitleEntryChanged();
				else if ( e.PropertyName == nameof( vm.ItemDisplayData ) )
				{
					// A null IsMovieFile counts as not a movie; the search panel is only hidden
					// here, and SearchSubtitlesButtonClick is what shows it again.
					if ( vm.ItemDisplayData?.IsMovieFile != true )
						subtitleSearchUserControl.Visibility = Visibility.Collapsed;
				}
			};

			// ScrollChanged is a routed event raised by the list box's inner ScrollViewer, so it
			// is attached with AddHandler on the list box itself.
			SubtitleItemsListBox.AddHandler( ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler( OnEntriesScrollChanged ) );

			InlineEditorHelper.AddExitEditModeHandler( SubtitleItemsListBox, OnSubtitleEntryExitEditMode );
			InlineEditorHelper.AddEnteredEditModeHandler( SubtitleItemsListBox, OnSubtitleEntryEnterEditMode );

			// A finished lyrics-sync job for this file reloads the subtitles; see
			// OnLyricsSyncJobStatusChanged.
			Messenger.Default.Register<ImproveFiles.JobStatusChangedMessage>( this, OnLyricsSyncJobStatusChanged, false );

			// Runs after InitializeComponent so the captured content and bindings are those set by
			// the markup.
			foreach ( var button in new[] { buttonSearchSubtitles, buttonAddSubtitle, lyricsImproverButton } )
				collapsibleBarButtons.Add( (button, button.Content, BindingOperations.GetBindingBase( button, ContentControl.ContentProperty )) );
		}

		/// <summary>
		/// Compares the width the left-hand host offers with the width its measuring copy needs; a
		/// needed width of 0 or less means nothing has been measured yet, so the state is left
		/// alone.
		/// </summary>
		void ButtonBarLayoutChanged( object sender, SizeChangedEventArgs e )
		{
			var available = leftButtonsHost.ActualWidth;
			var needed = leftButtonsMeasure.ActualWidth;
			if ( needed <= 0 )
				return;

			if ( !isBarCompact && available < needed + CollapseMargin )
				SetBarCompact( true );
			else if ( isBarCompact && available > needed + ExpandMargin )
				SetBarCompact( false );
		}

		void SetBarCompact( bool compact )
		{
			isBarCompact = compact;
			// Compacting moves each label into the tooltip and clears Content; setting Content
			// locally replaces any binding, so expanding re-applies the saved binding when there
			// was one, or the saved content otherwise.
			foreach ( var (button, content, binding) in collapsibleBarButtons )
			{
				if ( compact )
				{
					button.ToolTip = content;
					button.Content = null;
				}
				else
				{
					button.ClearValue( ToolTipProperty );
					if ( binding != null )
						button.SetBinding( ContentControl.ContentProperty, binding );
					else
						button.Content = content;
				}
			}
		}

		/// <summary>
		/// Three gates must all pass: the job has finished, its source path matches this editor's
		/// file ignoring case, and one of its children is a lyrics-sync job; only then is
		/// ReadSubtitles queued on the dispatcher.
		/// </summary>
		void OnLyricsSyncJobStatusChanged( ImproveFiles.JobStatusChangedMessage message )
		{
			var jobParent = message.JobParent;
			if ( !jobParent.Progress.IsFinished )
				return;

			if ( !string.Equals( jobParent.Source.FilePath, Vm.FilePath, StringComparison.OrdinalIgnoreCase ) )
				return;

			if ( !jobParent.Children.Any( job => job.Type == ImproveFiles.JobTypes.LyricsSyncJobType ) )
				return;

			Dispatcher.BeginInvoke( new Action( () => Vm.ReadSubtitles() ) );
		}

		/// <summary>
		/// Returns the index of the entry whose span holds the position or the first entry after
		/// it, clamped to the last entry, and -1 when there are no entries; the binary search
		/// assumes entries are ordered by EndTime.
		/// </summary>
		int FindSubtitleEntryIndexAtPosition( double position )
		{
			var entries = Vm.SubtitleEntries;
			if ( entries == null || entries.Count == 0 )
				return -1;

			var endTimes = entries.Select( i => i.EndTime ).ToList();
			var index = endTimes.BinarySearch( position );
			// An exact hit on an end time moves to the next entry because end times are exclusive,
			// and a miss's complement is the first entry ending later. For end times [2, 5, 9]:
			// position 5 finds index 1 and returns 2, position 6 gives ~(-3) = 2, and position 12
			// gives 3, clamped to 2.
			if ( index >= 0 )
				index += 1;
			else
				index = ~index;

			if ( index >= entries.Count )
				index = entries.Count - 1;

			return index;
		}

		void SyncEntriesToPosition( double position )
		{
			var entries = Vm.SubtitleEntries;
			var index = FindSubtitleEntryIndexAtPosition( position );
			if ( index < 0 )
				return;

			var entry = entries[ index ];
			// The found entry may not contain the position, for example when it falls in a gap or
			// past the last entry, so the list is only scrolled when start ≤ position < end.
			if ( !( entry.StartTime <= position && position < entry.EndTime ) )
				return;

			if ( entry == lastScrolledSubtitleItem )
				return;

			lastScrolledSubtitleItem = entry;

			// Centres the entry by putting it half a page below the first visible row: with
			// visible rows 10 to 20 and index 40, the new first index is 40 − 5 = 35.
			var firstIndex = SubtitleItemsListBox.GetFirstVisibleIndex();
			var lastIndex = SubtitleItemsListBox.GetLastVisibleIndex();
			var newFirstIndex = index - ( lastIndex - firstIndex ) / 2;
			SubtitleItemsListBox.SetFirstVisibleIndex( newFirstIndex );
		}

		/// <summary>
		/// Only vertical scrolling with the pointer over the list drives the timeline, so scrolls
		/// made without the pointer there, such as those from SyncEntriesToPosition, are ignored.
		/// </summary>
		void OnEntriesScrollChanged( object sender, ScrollChangedEventArgs e )
		{
			if ( e.VerticalChange == 0 || !SubtitleItemsListBox.IsMouseOver )
				return;

			var panel = SubtitleItemsListBox.GetPanel();
			if ( panel == null )
				return;

			// Picks the visible container whose vertical centre lies nearest the panel's half
			// height, measured in the panel's coordinates.
			var viewportMid = panel.ActualHeight / 2;
			FrameworkElement? closest = null;
			var closestDist = double.MaxValue;
			foreach ( var child in panel.Children )
			{
				if ( child is not FrameworkElement fe || !fe.IsVisible )
					continue;

				var pos = fe.TransformToAncestor( panel ).Transform( new Point( 0, fe.ActualHeight / 2 ) );
				var dist = Math.Abs( pos.Y - viewportMid );
				if ( dist < closestDist )
				{
					closestDist = dist;
					closest = fe;
				}
			}

			if ( closest?.DataContext is not SubtitleItemVm item )
				return;

			// Recorded first so the position update caused by the following Offset does not scroll
			// the list back to another entry.
			lastScrolledSubtitleItem = item;
			var interval = Vm.Timeline.CurrentInterval;
			var delta = item.MidTime - ( interval.Start + interval.Length / 2 );
			Vm.Timeline.Offset( delta );
		}

		/// <summary>
		/// Seeks the player to the selected entry's start and, unless the selection came from the
		/// chart, re-centres the timeline on the entry's mid time using the same
		/// delta-to-interval-centre calculation as the scroll handler.
		/// </summary>
		void OnSelectedSubtitleEntryChanged()
		{
			var entry = Vm.SelectedSubtitleEntry;
			if ( entry == null )
				return;

			var mid = entry.MidTime;

			var fromChart = selectionFromChart;
			selectionFromChart = false;

			if ( !fromChart )
				lastScrolledSubtitleItem = entry;

			BusinessLogic.MediaPlayer.CurrentPosition = entry.StartTime;

			if ( !fromChart )
			{
				var interval = Vm.Timeline.CurrentInterval;
				var delta = mid - ( interval.Start + interval.Length / 2 );
				Vm.Timeline.Offset( delta );
			}
		}

        private void Log( string message )
		{
			SubtitlesEditorVm.Logger.Info( $"{nameof( SubtitlesUserControl )} :: {message}" );
		}

        #region Public

        /// <summary>
        /// Loads right away only when the new data has FileInfo and the control is visible; a
        /// hidden control loads later from SubtitlesUserControl_IsVisibleChanged.
        /// </summary>
        internal async Task SetItemDisplayData( MoItemDisplayData itemDisplayData )
        {
			await BusinessLogic.SetItemDisplayData( itemDisplayData );
		
            if ( Vm.FileInfo == null )
                return;

            if ( IsVisible )
            {
                await BusinessLogic.LoadAsync();
            }
        }

		#endregion // Public

		#region UI Listeners

        /// <summary>
        /// A single static dialog shared by every instance, so the last chosen folder and file name
        /// persist between uses.
        /// </summary>
        private static readonly OpenFileDialog openSubFileDialog = new() 
		{ Filter = "Subtitle files (*.srt, *.sub) | *.srt; *.sub", Multiselect = false, CheckFileExists = true, DefaultExt = ".srt", InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Desktop ), RestoreDirectory = true };

		/// <summary>
		/// Hiding the control stops the business logic and showing it loads again, which pairs with
		/// the visibility check in SetItemDisplayData.
		/// </summary>
		async void SubtitlesUserControl_IsVisibleChanged( object sender, DependencyPropertyChangedEventArgs e )
		{
            if ( !IsVisible )
			{
                BusinessLogic.Stop();
            }
			else
			{
                await BusinessLogic.LoadAsync();
			}
		}

        void SendButtonPressedActivityFlow( string buttonName )
        {
            UserDataEvents.SFE_ButtonPressed( buttonName, SingleFileView.TabTypes.Subtitles.ToString(), Vm?.ItemDisplayData?.FileExtension );
        }

        /// <summary>
        /// The short delay gives the list box time to pick up the new wrapper before ScrollIntoView
        /// is asked to find it.
        /// </summary>
        async void AddSubtitle_Click( object sender, RoutedEventArgs e )
		{
			SendButtonPressedActivityFlow( "VideoTab_AddSubtitleBtn" );

			if ( openSubFileDialog.ShowDialog().GetValueOrDefault() )
			{
				var wrapper = Vm.AddSubtitle( openSubFileDialog.FileName );
				await Task.Delay( 50 );
				SubtitlesListBox.ScrollIntoView( wrapper );
			}
		}

		void LyricsImproverButton_Click( object sender, RoutedEventArgs e )
		{
			// Without a media file path nothing is sent, not even the telemetry event.
			var path = SingleMediaFileVm?.Entity?.Path;
			if ( path == null || string.IsNullOrEmpty( path ) )
				return;

			SendButtonPressedActivityFlow( "SubtitlesTab_LyricsImproverBtn" );

			// Queues the file for a lyrics-sync job; its completion comes back through
			// OnLyricsSyncJobStatusChanged, which reloads the entries.
			Messenger.Default.Send( new ImproveFiles.AddFilesToImproveMessage( true, false, new[] { path }, ImproveFiles.Defaults.GetParams( ImproveFiles.JobTypes.LyricsSyncJobType ) ) );
		}

		void SearchSubtitlesButtonClick( object sender, RoutedEventArgs e )
		{
			// The telemetry event is sent before the guard, so it is recorded even when the panel
			// is already open or there is no media file.
			SendButtonPressedActivityFlow( "SubtitlesTab_SearchSubtitlesBtn" );

			if ( SingleMediaFileVm == null || subtitleSearchUserControl?.IsVisible == true )
				return;

			subtitleSearchUserControl.Visibility = Visibility.Visible;
		}

		// ---------------------------------Subtitle item actions---------------------------------
		#region SubtitleItems
		#region EditOptions

		void EnterEditModeClick( object sender, RoutedEventArgs e )
		{
			// Command menu handlers act on the first related item and do nothing when it is not of
			// the expected entry type.
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitleItemVm item)
				BeginEditMode( item );
		}

		void AddSubtitleEntryClick( object sender, RoutedEventArgs e )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is GapSubtitleItemVm gap )
			{
                if (!gap.CanAddEntry)
                {
                    // A gap too small for a new entry gets a warning and no change.
                    TaskDialog.ShowMessage( GUIUtils.GetStringResource( "SFE_SubtitlesView_Add_GapTooSmall" ), null, TaskDialogCommonButtons.OK, TaskDialogIcon.Warning );

                    return;
                }

                // A new entry opens straight into edit mode with its placeholder text selected so
                // typing replaces it.
                var item = Vm.AddSubtitleEntry( gap );
				if ( item != null )
					BeginEditMode( item, selectAllText: true );
			}
		}

		void MergeWithPreviousClick( object sender, RoutedEventArgs e )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitleItemVm item )
				Vm.MergeWithNeighbor( item, mergeWithNext: false );
		}

		void MergeWithNextClick( object sender, RoutedEventArgs e )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitleItemVm item )
				Vm.MergeWithNeighbor( item, mergeWithNext: true );
		}

		void RemoveSubtitleEntryClick( object sender, RoutedEventArgs e )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitleItemVm item )
				Vm.RemoveSubtitleEntry( item );
		}
		#endregion

		/// <summary>
		/// Keeps a single active edit target: the previous one loses its badge, and assigning
		/// SelectedSubtitleEntry also runs OnSelectedSubtitleEntryChanged, which seeks the player
		/// and re-centres the timeline.
		/// </summary>
		void ActivateEditMode( SubtitleItemVm item )
		{
			// clear the badge of the previously active item
			if ( Vm.SelectedSubtitleEntry is SubtitleItemVm prev && prev != item )
				prev.IsActiveEditTarget = false;
			Vm.SelectedSubtitleEntry = item;
			item.IsActiveEditTarget = true;
			Vm.IsEditingAnyEntry = true;

			// close the entry context menu once editing is active
			var overlayMenu = OverlayHelper.GetOverlayCommandMenu( SubtitleItemsListBox );
			if ( overlayMenu != null )
				OverlayHelper.Hide( overlayMenu, SubtitleItemsListBox );
		}

		/// <summary>
		/// Puts the entry into edit mode and brings its text box into keyboard focus, optionally
		/// selecting the existing text.
		/// </summary>
		void BeginEditMode( SubtitleItemVm item, bool selectAllText = false )
		{
			// The data flag is set right away, while container work is queued at Loaded priority,
			// below Render, so the list has laid out the selection before its container is looked
			// up; select-all waits a further 50 ms.
			item.EditableData.IsInEditMode = true;
			ActivateEditMode( item );

			Dispatcher.BeginInvoke( new Action( () =>
			{
				SubtitleItemsListBox.ScrollIntoView( item );

				if ( SubtitleItemsListBox.ItemContainerGenerator.ContainerFromItem( item ) is ListBoxItem container )
					InlineEditorHelper.EnterEditModeExternally( container );

				if ( selectAllText )
				{
					DelayHelper.Delay( 50, () => FocusEditText( item, selectAll: true ) );
				}
			} ), System.Windows.Threading.DispatcherPriority.Loaded );
		}

		/// <summary>
		/// Finds the EditableControl whose EditableProperty is this item's Text by reference and
		/// focuses its inner text box; it quietly does nothing when the container or text box does
		/// not exist yet.
		/// </summary>
		void FocusEditText( SubtitleItemVm item, bool selectAll )
		{
			if ( SubtitleItemsListBox.ItemContainerGenerator.ContainerFromItem( item ) is not ListBoxItem container )
				return;

			var editableTextBox = container.FindVisualChildren<EditableControl>()
				.FirstOrDefault( ec => ReferenceEquals( ec.EditableProperty, item.EditableData.Text ) )
				?.EditableTextBox?.InfoTextBox?.TextBoxNormal;
			if ( editableTextBox != null )
			{
				editableTextBox.Focus();
				if ( selectAll )
					editableTextBox.SelectAll();
			}
		}

		/// <summary>
		/// Starts a split or move interaction in the view model, marks the entry as the active edit
		/// target and closes the interaction overlay menu.
		/// </summary>
		void StartInteraction( object sender, SubtitleInteractionMode mode )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitleItemVm item )
			{
				Vm.BeginInteraction( item, mode );
				ActivateEditMode( item );

				if ( OverlayHelper.GetOverlayCommandMenu2( SubtitleItemsListBox ) is { } interactionMenu )
					OverlayHelper.Hide( interactionMenu, SubtitleItemsListBox );
			}
		}

		void SplitSubtitleClick( object sender, RoutedEventArgs e ) =>
			StartInteraction( sender, SubtitleInteractionMode.Split );

		void MoveToPreviousClick( object sender, RoutedEventArgs e ) =>
			StartInteraction( sender, SubtitleInteractionMode.MoveToPrevious );

		void MoveToNextClick( object sender, RoutedEventArgs e ) =>
			StartInteraction( sender, SubtitleInteractionMode.MoveToNext );

		// Word gap split: locate the owning subtitle and apply the chosen boundary.
		void SplitGapClick( object sender, RoutedEventArgs e )
		{
			if ( sender is not FrameworkElement fe )
				return;

			if ( fe.DataContext is not SubtitleWordToken gap )
				return;

			var item = fe.FindAncestor<ListBoxItem>()?.DataContext as SubtitleItemVm;
			if ( item == null )
				return;

			// OnSubtitleEntryExitEditMode leaves state untouched while the selected entry is
			// interacting, so it is called only after ApplyInteractionAt; ExitEditModeClick then
			// hides the menu and returns focus to the list, and it never reads its event argument.
			Vm.ApplyInteractionAt( item, gap.GapCaretIndex );
			OnSubtitleEntryExitEditMode( this, new ExitEditModeRoutedEventArgs( result: false ) );
			ExitEditModeClick( this, null! );
		}

		void CancelInteractionClick( object sender, RoutedEventArgs e )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitleItemVm item )
			{
				// After a cancel the entry goes back into inline editing without selecting its
				// text.
				Vm.CancelInteraction( item );
				ResumeEditMode( item );
			}
		}

		void ResumeEditMode( SubtitleItemVm item )
		{
			// Unlike BeginEditMode this neither sets IsInEditMode nor re-activates the entry; it
			// only reopens the editor and refocuses the text, queued at Loaded priority.
			Dispatcher.BeginInvoke( new Action( () =>
			{
				if ( SubtitleItemsListBox.ItemContainerGenerator.ContainerFromItem( item ) is ListBoxItem container )
					InlineEditorHelper.EnterEditModeExternally( container );
				FocusEditText( item, selectAll: false );
			} ), System.Windows.Threading.DispatcherPriority.Loaded );
		}

		void OnSubtitleEntryEnterEditMode( object sender, RoutedEventArgs e )
		{
			// Fires when the inline editor enters edit mode from the UI; the entry is found
			// through the ListBoxItem that contains the event's source.
			if ( ( e.OriginalSource as DependencyObject )?.FindAncestor<ListBoxItem>()?.DataContext is not SubtitleItemVm item )
				return;

			ActivateEditMode( item );
		}

		/// <summary>
		/// Hides the interaction command menu hosted over the entry list and returns
		/// keyboard focus to the list.
		/// </summary>
		void ExitEditModeClick( object sender, RoutedEventArgs e )
		{
			if ( OverlayHelper.GetOverlayCommandMenu2( SubtitleItemsListBox ) is { } menu )
				OverlayHelper.Hide( menu, SubtitleItemsListBox );

			// hand focus back to the list so keyboard ownership (space/arrows/enter) is not left
			// stranded on the inline editor, which may already be collapsed
			Keyboard.Focus( SubtitleItemsListBox );
		}

		void OnSubtitleEntryExitEditMode( object sender, ExitEditModeRoutedEventArgs e )
		{
			// during an interaction (split / move-to-prev / move-to-next) leave all state untouched;
			// the interaction's own end (apply/cancel) resumes edit mode
			if ( Vm.SelectedSubtitleEntry is SubtitleItemVm active && active.IsInteracting )
				return;

			Vm.IsEditingAnyEntry = false;

			// Only the currently selected entry's badge is cleared, since ActivateEditMode keeps
			// it the only active target.
			if ( Vm.SelectedSubtitleEntry is SubtitleItemVm current )
				current.IsActiveEditTarget = false;
		}
		#endregion

		#region Translate
		void TranslateSubtitleClick( object sender, RoutedEventArgs e )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitlesEditorVm.SubtitleFileWrapper wrapper )
			{
                // A wrapper without a subtitle file cannot be translated, so no dialog opens.
                if (wrapper.SubtitleFile == null)
                    return;

                var translateSubtitlesDialog = new TranslateSubtitlesWindow();
				translateSubtitlesDialog.Initialize( wrapper.SubtitleFile.Language, wrapper.SubtitleFile.Text );

				Log( "Opening TranslateSubtitlesWindow" );
				if ( translateSubtitlesDialog.ShowDialog().GetValueOrDefault() )
				{
					// new translated subtitle was found
					if ( !string.IsNullOrEmpty( translateSubtitlesDialog.Vm?.TranslatedText ) )
					{
						// Naming: a null Name falls back to the file name without extension, and
						// an empty result uses a fixed resource title. Otherwise the suffix is
						// appended once, so "English" becomes "English (Translated)" when the
						// suffix is "Translated", while a name already holding the suffix stays as
						// it is.
						var name = wrapper.SubtitleFile.Name ?? Path.GetFileNameWithoutExtension( wrapper.SubtitleFile.FilePath );
						string translatedSuffix = GUIUtils.GetStringResource( "SFE_TranslateSubtitlesWnd_TranslatedSuffix" );
						if ( string.IsNullOrEmpty( name ) )
							name = GUIUtils.GetStringResource( "CaptureVideo_SaveVideosSessionWindow_FindRecordSubtitles_Title" );
						else if ( !name.Contains( translatedSuffix ) )
							name += $" ({translatedSuffix})";
						Vm.AddSubtitle( name, translateSubtitlesDialog.Vm.TranslatedText, translateSubtitlesDialog.Vm.SelectedLanguage.TwoLetterISOLanguageName );
						Log( $"Added new translated subtitle in {translateSubtitlesDialog.Vm.SelectedLanguage.TwoLetterISOLanguageName} language" );
					}
				}
				// Runs whether or not the dialog was confirmed, so a cancelled translation is
				// logged too.
				if ( string.IsNullOrEmpty( translateSubtitlesDialog.Vm.TranslatedText ) )
				{
					Log( "TranslateSubtitlesWindow().Vm.TranslatedText was NULL" );
				}

			}
		}
		#endregion // Translate

		#region LanguageSettings
		void ChangeSubtitleLanguage_Click( object sender, RoutedEventArgs e )
		{
			if ( sender is CommandMenuItem cmd &&
				 cmd.RelatedItems!.FirstOrDefault() is SubtitlesEditorVm.SubtitleFileWrapper wrapper )
			{
				var changeSubtitleDialog = new ChangeSubtitleLanguageWindow();
				changeSubtitleDialog.Initialize( wrapper.SubtitleFile );
				Log( "Opening ChangeSubtitleLanguageWindow" );
				if ( changeSubtitleDialog.ShowDialog().GetValueOrDefault() )
				{
					// Language and name are written straight to the subtitle file; NotifyCanApply
					// then lets the view model re-evaluate whether there are changes to apply.
					wrapper.SubtitleFile.Language = changeSubtitleDialog.Vm.SelectedLanguage.TwoLetterISOLanguageName;
					wrapper.SubtitleFile.Name = changeSubtitleDialog.Vm.SubtitleName;
					Vm.NotifyCanApply();
				}
			}
		}

		/// <summary>
		/// One file opens a Save dialog with a suggested name; several files open a folder picker
		/// and each is written with its language code. The name base is FileNameWithoutExtension
		/// when the media folder exists, else PureTitle.
		/// </summary>
		void ExportSrt_Click( object sender, RoutedEventArgs e )
		{
			bool srtWasSaved = false;
			if ( sender is CommandMenuItem cmd && cmd.RelatedItems is { } relatedItems )
			{
				var wrappers = relatedItems.OfType<SubtitlesEditorVm.SubtitleFileWrapper>();
				var subtitleFiles = wrappers.Select( s => s.SubtitleFile );
				if ( subtitleFiles.Count() == 0 )
					return;

				var mediaFile = subtitleFiles.FirstOrDefault()?.MediaFile;
				if ( mediaFile == null )
					return;
				// use the media file's folder when it exists
				string savePath = mediaFile.FolderPath;
				if ( !Directory.Exists( savePath ) )
					savePath = string.Empty;

				if ( subtitleFiles.Count() == 1 )
				{
					SubtitleFile subtitleFile = subtitleFiles.FirstOrDefault();
					// Single export: language "EN" gives "<name>.en" and no language gives
					// "<name>", and the dialog's filter supplies ".srt".
					string lang = string.IsNullOrEmpty( subtitleFile.Language ) ? "" : $".{subtitleFile.Language}";
					var fileName = !string.IsNullOrEmpty( savePath ) ?
						$"{mediaFile.FileNameWithoutExtension}{lang.ToLower()}" :
						$"{mediaFile.PureTitle}{lang.ToLower()}";
					var saveFileDialog = new SaveFileDialog()
					{
						Title = GUIUtils.GetStringResource( "SearchSubtitles_ExportSrt" ),
						Filter = "Subtitle files (*.srt)|*.srt",
						FileName = fileName,
						InitialDirectory = savePath
					};
					if ( saveFileDialog.ShowDialog().GetValueOrDefault() )
					{
						File.WriteAllText( saveFileDialog.FileName, subtitleFile.Text );
						// savePath now points at the folder actually written, so "Open folder"
						// opens that folder rather than the media folder.
						savePath = Directory.GetParent( saveFileDialog.FileName ).FullName;
						srtWasSaved = true;
					}
				}
				else
				{
					var folderPickerDialog = new FileFolderDialog
					{
						InitialDirectory = savePath,
						IsFolderPicker = true,
					};
					if ( folderPickerDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK )
					{
						foreach ( var subtitleFile in subtitleFiles )
						{
							// Several files: a missing language becomes "__", so two such files
							// share one base name and the suffix loop below separates them.
							var lang = string.IsNullOrEmpty( subtitleFile.Language ) ? "__" : subtitleFile.Language;
							var fileName = !string.IsNullOrEmpty( savePath ) ?
								$"{mediaFile.FileNameWithoutExtension}.{lang.ToLower()}" :
								$"{mediaFile.PureTitle}.{lang.ToLower()}";
							var fullFileName = Path.Combine( folderPickerDialog.SelectedPath, fileName );
							
							// append a numeric suffix while a file with that name already exists
							for ( int i = 0; ; i++ )
							{
								// Tries "<name>.srt", then "<name>_1.srt", "<name>_2.srt" and so
								// on, writing to the first path that does not exist.
								var candidatePath = fullFileName + ( i == 0 ? "" : $"_{i}" ) + ".srt";
								if ( !File.Exists( candidatePath ) )
								{
									File.WriteAllText( candidatePath, subtitleFile.Text );
									break;
								}
							}
						}
						srtWasSaved = true;
						savePath = folderPickerDialog.SelectedPath;
					}
				}

				if ( srtWasSaved )
				{
					var taskResult = TaskDialog.Show( new TaskDialogOptions()
					{
						Content = GUIUtils.GetStringResource( "SearchSubtitles_SubtitlesSaved" ),
						MainIcon = TaskDialogIcon.Information,
						CustomButtons = new[]
						{
							// 0
							GUIUtils.GetStringResource( "IDS_OK" ) ,
							// 1
							GUIUtils.GetStringResource( "MoFunction_OpenFolder" )
						}
					} );

					// Custom button 1 is the "Open folder" button.
					if ( taskResult.CustomButtonResult == 1 )
						FilesUtils.openPath( savePath );
				}
			}
		}
		#endregion // LanguageSettings

		#region Bar

		// Options
		void Options_Click(object sender, RoutedEventArgs e)
		{
			TormeraOptionsDialogHelper.openOptionsDialogPage(TormeraComponents.OptionsPageTypes.MM_Subtitles, "SubtitlesStorage");
		}

		// Save
		async void Save_Click( object sender, RoutedEventArgs e )
		{
			SendButtonPressedActivityFlow( "VideoTab_SaveBtn" );

			try
			{
				bool canSave = true;
				if ( Vm.IsSyncInProgress )
				{
					// AskToDiscardSyncQueue is synchronous; Result here is the simple Yes/No
					// result of the dialog, not a task's result.
					canSave = AskToDiscardSyncQueue().Result == TaskDialogSimpleResult.Yes;
				}

				if ( canSave )
				{
					// A running sync is cancelled before saving, so the save never overlaps it.
					Vm.CancelSyncAllSubtitlesCommand.Execute( null );
					await Vm.Save();
				}
			}
			catch ( TaskCanceledException )
			{
				Log( "Save_Click :: Task canceled" );
			}
			catch ( Exception )
			{
				TaskDialog.ShowMessage( GUIUtils.GetStringResource( "SFE_SaveSubtitles_ErrorMessage" ), null, TaskDialogCommonButtons.OK, TaskDialogIcon.Error );
			}
		}

		// Reset
		void Reset_Click( object sender, RoutedEventArgs e )
		{
			SendButtonPressedActivityFlow( "VideoTab_ResetBtn" );
			if ( SingleFileView.ShowResetAllUnsavedChangesDialog() )
			{
                // After confirmation, running syncs are cancelled and the view model is
                // re-initialized from its own current display data, dropping unsaved edits.
                Vm?.CancelSyncAllSubtitlesCommand.Execute( null );
                Vm?.Initialize( Vm.ItemDisplayData );
            }
		}

		/// <summary>
		/// DefaultButtonIndex 1 makes the second of the Yes/No buttons the default.
		/// </summary>
		public static TaskDialogResult AskToDiscardSyncQueue()
			=> TaskDialog.Show( new TaskDialogOptions()
			{
				MainIcon = TaskDialogIcon.Warning,
				MainInstruction = GUIUtils.GetStringResource( "SFE_SyncSubtitles_DiscardDialog_MainInstr" ),
				Content = GUIUtils.GetStringResource( "SFE_SyncSubtitles_DiscardDialog_Content" ),
				CommonButtons = TaskDialogCommonButtons.YesNo,
				DefaultButtonIndex = 1
			} );

		#endregion // Bar

		// setting SimplePlayControl Volume value and Volume Icon
		void SimplePlayControl_VolumeChanged( object sender, EventArgs e )
			=> BusinessLogic.MediaPlayer.Volume = ( sender as SimplePlayControl ).Volume;

        /// <summary>
        /// Maps a pointer x linearly onto the visible interval: start 30 s, length 60 s, width 600
        /// px and x = 150 give 30 + 0.25 × 60 = 45 s.
        /// </summary>
        double GetTimePosition( MouseEventArgs e )
        {
            var mouseX = e.GetPosition( MainPanel ).X;
            var interval = Vm.Timeline.CurrentInterval;
            return interval.Start + mouseX / MainPanel.ActualWidth * interval.Length;
        }

        /// <summary>
        /// The timeline is kept told its pixel width, which its pixel/time conversions use.
        /// </summary>
        void MainPanel_SizeChanged( object sender, SizeChangedEventArgs e ) =>
            Vm.Timeline.TotalWidthInPixels = e.NewSize.Width;

		/// <summary>
		/// Only the wheel's sign counts: each event changes ZoomValue by ±0.05, anchored at the
		/// time under the pointer.
		/// </summary>
		void MainPanel_MouseWheel( object sender, MouseWheelEventArgs e )
			=> Vm.Timeline.Zoom( GetTimePosition( e ), Vm.Timeline.ZoomValue + ( e.Delta > 0 ? 0.05 : -0.05 ) );

        void MainPanel_MouseMove( object sender, MouseEventArgs e )
        {
            var position = GetTimePosition( e );

            // While dragging, moves go to the drag handler; Hand means both time labels are shown,
            // otherwise SizeWE.
            if ( BusinessLogic.DragHandler.IsDragging )
            {
                BusinessLogic.DragHandler.MouseMove( position );
                MainPanel.Cursor = Vm.ShowLeftTimeLabel && Vm.ShowRightTimeLabel ? Cursors.Hand : Cursors.SizeWE;
                return;
            }

            if ( Vm.IsPlaying )
                return;

            // The hover marker is hidden (-1) within 5 px of the playhead: at 100 px/s a 0.03 s
            // difference is 3 px, so no marker shows.
            Vm.Timeline.TempPosition = Math.Abs( position - Vm.Timeline.CurrentPosition ) * Vm.Timeline.PixelsPerSecond > 5 ? position : -1;

            MainPanel.Cursor = BusinessLogic.DragHandler.GetHoverZone( position, e.GetPosition( MainPanel ).Y, MainPanel.ActualHeight ) switch
            {
                SubtitleDragHandler.HoverZone.Resizable => Cursors.SizeWE,
                SubtitleDragHandler.HoverZone.GapSelection => Cursors.Hand,
                _ => Cursors.Arrow
            };
        }

        void MainPanel_MouseLeave( object sender, MouseEventArgs e )
        {
            // The hover marker is kept when the pointer only moved onto something layered over the
            // panel.
            if ( !GUIUtils.IsMouseReallyOver( sender as FrameworkElement ) )
                Vm.Timeline.TempPosition = -1;

            MainPanel.Cursor = Cursors.Arrow;
        }

        void EntriesPanel_MouseMove( object sender, MouseEventArgs e )
        {
            if ( Vm.IsPlaying )
                return;

            // Hovering an entry row previews its start on the timeline; rows of zero or negative
            // length, and anywhere off a row, clear the preview.
            if ( ( SubtitleItemsListBox.InputHitTest( e.GetPosition( SubtitleItemsListBox ) ) as DependencyObject )
                ?.FindAncestor<WPFListBoxItem>()?.DataContext is not ITimedSubtitleEntry entry )
            {
                Vm.Timeline.TempPosition = -1;
                return;
            }

            Vm.Timeline.TempPosition = entry.EndTime > entry.StartTime ? entry.StartTime : -1;
        }

        void EntriesPanel_MouseLeave( object sender, MouseEventArgs e ) => Vm.Timeline.TempPosition = -1;

        void MainPanel_MouseDown( object sender, MouseButtonEventArgs e )
        {
            if ( e.ChangedButton != MouseButton.Left )
                return;

            // The drag handler decides from time, y and panel height whether a drag starts.
            BusinessLogic.DragHandler.MouseDown(
                GetTimePosition( e ),
                e.GetPosition( MainPanel ).Y,
                MainPanel.ActualHeight );

            if ( BusinessLogic.DragHandler.IsDragging )
                Vm.Timeline.TempPosition = -1;
            // The mouse is captured even when no drag starts, so MouseUp still arrives if the
            // button is released outside the panel.
            MainPanel.CaptureMouse();
        }

        void MainPanel_MouseUp( object sender, MouseButtonEventArgs e )
        {
            if ( e.ChangedButton != MouseButton.Left )
                return;

            if ( BusinessLogic.DragHandler.IsDragging )
            {
                var draggedItem = Vm.DraggedItem;
                // When MouseUp returns false and an item was being dragged, that item is selected
                // through the chart path so the timeline is not re-centred.
                if ( !BusinessLogic.DragHandler.MouseUp() && draggedItem != null )
                {
                    selectionFromChart = true;
                    Vm.SelectedSubtitleEntry = draggedItem;
                }

                MainPanel.Cursor = Cursors.Arrow;
            }
            else
            {
                var time = GetTimePosition( e );
                BusinessLogic.MediaPlayer.CurrentPosition = time;

                if ( !Vm.IsPlaying )
                    Vm.Timeline.TempPosition = -1;

                // a click in the top part of the chart selects the gap under it
                var clickY = e.GetPosition( MainPanel ).Y;
                // The top 15 % counts as the gap strip: with height 100 and y = 12, 0.12 ≤ 0.15
                // selects the gap under the click; zero height also takes this branch.
                if ( MainPanel.ActualHeight <= 0 || clickY / MainPanel.ActualHeight <= 0.15 )
                {
                    if ( Vm.SubtitleEntries.OfType<GapSubtitleItemVm>()
                        .FirstOrDefault( g => g.StartTime <= time && time <= g.EndTime ) is { } gapAtClick )
                    {
                        selectionFromChart = true;
                        Vm.SelectedSubtitleEntry = gapAtClick;
                    }
                }
            }

            MainPanel.ReleaseMouseCapture();
        }

        protected override Size MeasureOverride( Size constraint )
        {
            // The chart takes 20 % of the available height, clamped to 60–160: 500 gives 100, 1000
            // gives 160 and 200 gives 60; unbounded heights leave it unchanged.
            if ( !double.IsInfinity( constraint.Height ) )
                MainPanel.Height = Math.Clamp( constraint.Height * 0.2, 60, 160 );

            return base.MeasureOverride( constraint );
        }

		#endregion
	}
}
