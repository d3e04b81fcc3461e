/*
 * Provides the shared base for broadcast tab views, which show items as tiles in a list box and
 * fetch content through the abstract doServerRequest. initBroadcastTab must run first: it wires
 * skin-change and app-display events, the resize timer and an optional search box whose typing is
 * debounced into search requests. The first home or pending request waits until the app was
 * displayed, a tiles panel has loaded and the view is visible. After that, tab activation replays
 * a queued request or the current concept, and width changes that alter the tiles-per-row count
 * refresh the current view.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using BelsaTra.RSControls.ListBoxBehaviors;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CytaRo
{
    public abstract class BroadcastTabNormalView : UserControlEx
    {
		/// <summary>
		/// Defaults to ScrollToBottom, and each later change is pushed to the list box as an
		/// attached autoscroll value.
		/// </summary>
		public static readonly DependencyProperty AutoscrollBehaviorProperty = DependencyProperty.Register("AutoscrollBehavior", typeof(Autoscroll),
			typeof(BroadcastTabNormalView), new UIPropertyMetadata(Autoscroll.ScrollToBottom, OnScrollBehaviorPropertyChanged));

		public Autoscroll AutoscrollBehavior
        {
			get { return (Autoscroll)GetValue(AutoscrollBehaviorProperty); }
			set { SetValue(AutoscrollBehaviorProperty, value); }
		}

		private static void OnScrollBehaviorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// A value set before initBroadcastTab stores the list box is not forwarded here,
			// because the list box is still null.
			BroadcastTabNormalView gui = d as BroadcastTabNormalView;
			if (gui != null && gui.broadcastListBox != null)
			{
				ListBoxBehaviors.SetAutoscroll(gui.broadcastListBox, (Autoscroll)e.NewValue);
			}
		}

		/// <summary>
		/// Used as a one-shot debounce: each width change restarts it, so only the last change in a
		/// 750 ms window triggers a recount.
		/// </summary>
		private DispatcherTimer tilesPanelHorizontalResizeTimer = new DispatcherTimer();

		protected BroadcastViewDataModel broadcastDataModel = new BroadcastViewDataModel();

		private WPFListBox broadcastListBox = null;
		private WPFInfoTextBox searchTermControl = null;

		/// <summary>
		/// Holds one queued request that the next tab activation or first home request sends
		/// instead of the default.
		/// </summary>
		private ServerRequestType? specialRequestType = null;
		private object specialRequestParameter = null;

        protected abstract void doServerRequest(ServerRequestType requestType, object parameter = null);

        private DispatcherTimer searchTimer = new DispatcherTimer();

		/// <summary>
		/// Turned off while the tab is inactive so that resizing a hidden tab does not start
		/// refreshes.
		/// </summary>
		private bool isResizeRefreshEnabled = false;
		/// <summary>
		/// Guards refreshView against re-entry, including the time while a deferred first request
		/// is still queued on the dispatcher.
		/// </summary>
		private bool isRefreshingTheView = false;
		private bool firstPanelWasLoaded = false;

		/// <summary>
		/// Static, so one value is shared by every instance; it is subtracted from the width when
		/// counting tiles for modes without the left side.
		/// </summary>
		public static double widthOfLeftSideColumnIncludingMargin = 0;

		public BroadcastTabNormalView()
        {
			IsViewInitialized = false;
		}

		/// <summary>
		/// Subscribes to static events and so is meant to be called once per view; the search part
		/// is wired only when a search box is passed in.
		/// </summary>
		protected void initBroadcastTab(WPFInfoTextBox control, WPFListBox listBox, int searchTimerMillis = 750)
        {
			broadcastListBox = listBox;

			MainWndBase.SkinChangedEvent += refreshViewIfTilesCountChanged;
			TormeraComponents.MainWndStatus.Instance.CytaRoWasDisplayedEvent += refreshView;
			
			tilesPanelHorizontalResizeTimer.Interval = new TimeSpan(0, 0, 0, 0, 750);
			tilesPanelHorizontalResizeTimer.Tick += resizeTimer_Tick;

			if (control != null)
            {
				searchTermControl = control;
				searchTimer.Tick += onSearchTimer;
				searchTimer.Interval = TimeSpan.FromMilliseconds(searchTimerMillis);
				control.TextBoxNormal.TextChanged += searchTextChanged;
			}
		}

		protected virtual bool IsViewInitialized { get; set; }

		/// <summary>
		/// Returns true only when the text actually changes; setting Text raises TextChanged, which
		/// starts the debounced search, and the caret is moved to the end.
		/// </summary>
		public bool setSearchTermAndNavigate(string text)
        {
			if (searchTermControl != null)
			{
				if (String.CompareOrdinal(searchTermControl.TextBoxNormal.Text, text) != 0)
				{
					Keyboard.Focus(searchTermControl.TextBoxNormal);
					searchTermControl.TextBoxNormal.Text = text;
					searchTermControl.TextBoxNormal.CaretIndex = text.Length;
					return true;
				}
			}
			return false;
        }

		/// <summary>
		/// The base class only handles search-term concepts; any other concept type returns false
		/// so that callers can fall back to navigating home.
		/// </summary>
		public virtual bool applyTormeraConcept(TormeraConcept concept)
		{
			if (concept.ConceptType == ConceptTypes.Concept_SearchTerm)
			{
				return setSearchTermAndNavigate((concept as TormeraConcept_SearchTerm).SearchTerm);
			}
			return false;
		}
		
		/// <summary>
		/// Restarting the timer on every keystroke means a search runs only after typing pauses for
		/// the configured interval.
		/// </summary>
		private void searchTextChanged(object sender, TextChangedEventArgs e)
		{
			searchTimer.Stop();
			if (broadcastDataModel.isSearchAllowed())
			{
				searchTimer.Start();
			}
		}

		private void onSearchTimer(object sender, EventArgs e)
		{
			searchTimer.Stop();

			// Clearing the box resets the current concept to the empty one and shows the home
			// content rather than searching for an empty string.
			if (String.IsNullOrEmpty(broadcastDataModel.SearchText))
			{
				TormeraConcept.setNewTormeraConcept(TormeraConcept.EmptyStringConcept);
				navigateHome();
			}
			else
			{
				doSearch();
			}
		}

		private void refreshCurrentView()
		{
			requestToServer(ServerRequestType.Refresh);
		}

		public void navigateHome()
		{
			// Checks the framework IsInitialized property, not IsViewInitialized.
			if (IsInitialized)
			{
				requestToServer(ServerRequestType.Home);
			}
		}

		private void doSearch()
		{
			requestToServer(ServerRequestType.Search, broadcastDataModel.SearchText);
		}

		/// <summary>
		/// The current concept is updated before delegating, so later tab activations can replay
		/// it. Request types other than Search and PlayItem leave it unchanged, and PlayItem with
		/// an unknown parameter type resets it.
		/// </summary>
		protected void requestToServer(ServerRequestType requestType, object parameter = null)
        {
			switch (requestType)
			{
				case ServerRequestType.Search:
					TormeraConcept.setNewTormeraConcept(new TormeraConcept_SearchTerm(parameter as String));
					break;
				case ServerRequestType.PlayItem:
					if (parameter is BroadcastItem)
					{
						TormeraConcept.setNewTormeraConcept((parameter as BroadcastItem).getTormeraConcept());
					}
					else if (parameter is TormeraComponents.AutoRipContext.RTStreamItem)
					{
						TormeraConcept.setNewTormeraConcept(new TormeraConcept_RadioStation(parameter as TormeraComponents.AutoRipContext.RTStreamItem));
					}
					else
					{
						TormeraConcept.resetCurrentTormeraConcept();
					}
					break;
			}
			doServerRequest(requestType, parameter);
		}

		public virtual void navigateToItemOnTabActivation(object item)
		{
			overrideRequestOnTabActivation(ServerRequestType.PlayItem, item);
		}

		public void overrideRequestOnTabActivation(ServerRequestType requestType, object parameter)
		{
			specialRequestType = requestType;
			specialRequestParameter = parameter;
		}

		/// <summary>
		/// A queued request takes priority and is cleared once sent; otherwise the current concept
		/// is reapplied. Returns false when neither applies, so the caller navigates home.
		/// </summary>
		private bool performSpecialRequestOnTabActivation()
        {
			if (specialRequestType != null)
			{
				requestToServer(specialRequestType.Value, specialRequestParameter);
				specialRequestType = null;
				return true;
			}
			else if (applyTormeraConcept(TormeraConcept.CurrentTormeraConcept))
			{
				return true;
			}
			return false;
		}

		public virtual void onTabActivated(bool active)
		{
			if (active)
			{
				// Before the first home request has run, activation does nothing here; that first
				// request comes from refreshView instead.
				if (IsViewInitialized)
				{
					performSpecialRequestOnTabActivation();
					isResizeRefreshEnabled = true;
				}
			}
			else
            {
				isResizeRefreshEnabled = false;
			}
		}

		private bool isTabActivated()
        {
			return IsVisible;
        }

		private void refreshView()
		{
			if (isRefreshingTheView)
				return;
			isRefreshingTheView = true;

			if (IsViewInitialized)
			{
				refreshCurrentView();
				isRefreshingTheView = false;
			}
			else
			{	// If "first" refresh --> also perform the home or special request
				// For example, if the panel has loaded but the tab is hidden, the guard is
				// released at once and a later refresh tries again.
				if (MainWndStatus.Instance.CytaRoWasDisplayed 
					&& firstPanelWasLoaded 
					&& isTabActivated())
				{
					// Runs at Background priority; the guard stays set until the callback
					// finishes, so calls made in between return early.
					UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
					{
						makeFirstHomeRequest();
						isRefreshingTheView = false;
					}));
				}
				else
				{
					isRefreshingTheView = false;
				}
			}
		}

		/// <summary>
		/// The tile count is computed before the first request; the view is marked initialized only
		/// after that request has been issued.
		/// </summary>
		protected void makeFirstHomeRequest()
        {
			recalculateCurrentRowTilesCount();
			if (!performSpecialRequestOnTabActivation())
			{
				navigateHome();
			}
			IsViewInitialized = true;
			isResizeRefreshEnabled = true;
		}

		private void refreshViewIfTilesCountChanged()
		{
			if (recalculateCurrentRowTilesCount())
			{
				refreshView();
			}
		}

		private void resizeTimer_Tick(object sender, EventArgs e)
		{
			tilesPanelHorizontalResizeTimer.Stop();

			if (getCurrentTilesItemsPanel() != null)
			{
				refreshViewIfTilesCountChanged();
			}
		}

		protected VirtualWrapPanelWithTilesAndLines getCurrentTilesItemsPanel()
		{
			if (broadcastDataModel != null)
			{
				return broadcastDataModel.CurrentTilesItemsPanel;
			}
			return null;
		}

		private void onVirtualizingPanelLoaded(object sender)
		{
			firstPanelWasLoaded = true;

			if (broadcastDataModel != null)
			{
				broadcastDataModel.CurrentTilesItemsPanel = sender as VirtualWrapPanelWithTilesAndLines;
				recalculateCurrentRowTilesCount();
				refreshView();
			}
		}

		/// <summary>
		/// Static so it can be used as a shared loaded handler: it finds the enclosing view and
		/// ignores panels whose view is not Visible.
		/// </summary>
		public static void OnVirtualizingPanel_Loaded(object sender)
		{
			BroadcastTabNormalView parentWnd = GUIUtils.FindVisualAncestorByType<BroadcastTabNormalView>(sender as DependencyObject);
			if (parentWnd != null && parentWnd.Visibility == Visibility.Visible)
				parentWnd.onVirtualizingPanelLoaded(sender);
		}

		protected void ListBoxParent_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (e.WidthChanged && IsViewInitialized && isResizeRefreshEnabled)
			{
				if (getCurrentTilesItemsPanel() != null)
				{
					tilesPanelHorizontalResizeTimer.Stop();
					tilesPanelHorizontalResizeTimer.Start();
					// Passes the model's flag to the panel while the resize is in progress, with a
					// text describing the new size.
					getCurrentTilesItemsPanel().setDoNOTcomputeSizeOfItems(broadcastDataModel.DisableComputeItemsSizeOnResize, "on width changed to " + e.NewSize.ToString());
				}
			}
		}

		protected virtual double getListBoxParentActualWidth()
        {
			// Fixed default width; derived views can return their real container width.
			return 600;
        }

		protected virtual bool isCurrentTilesModeWithoutLeftSide()
        {
			return false;
        }

		/// <summary>
		/// Returns true only when the count for the current mode changes, but both counts are
		/// always stored. Example: width 600, scroll bar 17, left column 150, tile 200 gives
		/// (int)433/200 = 2 without the left side and 583/200 = 2 including it.
		/// </summary>
		protected virtual bool recalculateCurrentRowTilesCount()
        {
			bool itemsPanelSizeChanged = false;

			if (getCurrentTilesItemsPanel() != null && broadcastDataModel != null)
			{
				double elementActualWidth = getListBoxParentActualWidth();
				var tilesInfo = broadcastDataModel.TilesInfo;

				int itemActualWidth = (int)getCurrentTilesItemsPanel().TileWidth;
				// A TileWidth below 1 truncates to 0, so the counts are left unchanged rather than
				// divided by zero.
				if (itemActualWidth > 0)
				{
					int tilesCountPerRow_WithoutLeftSide = (int)(elementActualWidth - widthOfLeftSideColumnIncludingMargin - SystemParameters.VerticalScrollBarWidth) / itemActualWidth;
					// When the space is smaller than one tile, the previous count is kept instead
					// of storing zero.
					if (tilesCountPerRow_WithoutLeftSide <= 0)
					{
						tilesCountPerRow_WithoutLeftSide = tilesInfo.RowTilesCount_WithoutLeftSide;
					}

					int tilesCountPerRow_IncludingLeftSide = (int)(elementActualWidth - SystemParameters.VerticalScrollBarWidth) / itemActualWidth;
					if (tilesCountPerRow_IncludingLeftSide <= 0)
					{
						tilesCountPerRow_IncludingLeftSide = tilesInfo.RowTilesCount_IncludingLeftSide;
					}

					itemsPanelSizeChanged = isCurrentTilesModeWithoutLeftSide() ?
						(tilesCountPerRow_WithoutLeftSide != tilesInfo.RowTilesCount_WithoutLeftSide) :
						(tilesCountPerRow_IncludingLeftSide != tilesInfo.RowTilesCount_IncludingLeftSide);

					tilesInfo.RowTilesCount_WithoutLeftSide = tilesCountPerRow_WithoutLeftSide;
					tilesInfo.RowTilesCount_IncludingLeftSide = tilesCountPerRow_IncludingLeftSide;
				}
			}
			return itemsPanelSizeChanged;
		}
    }
}
