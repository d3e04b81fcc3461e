/*
 * Shows artist or station news from a Twitter or Facebook URL in a native browser hosted by
 * BrowserHost, with four state buttons and a WPF scrollbar kept in step with it. init runs once
 * per control name. It loads the saved news type and source from NewsTabConfig, creates the host
 * and registers scroll and creation callbacks with the static helper. A URL property change,
 * button click, zoom change, skin change or browser creation all end in updateAll. updateAll
 * recomputes the button states, picks a URL with fallback to the other source, and loads it only
 * when it differs from the last one shown. Native scroll events drive the scrollbar, and scrollbar
 * changes are sent back through ScrollToY.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using ManagedInterfaces;

using BelsaTra.Utils;
using BelsaTra.RSControls;
using ManagedConfig;
using TormeraComponents;

namespace CytaRo
{
	public partial class NewsCtrl : UserControl
	{
		/// <summary>
		/// The numeric values matter because init casts saved config ints to this enum and the
		/// click handlers store it back as an int.
		/// </summary>
		private enum newsType { not_set = -1, artist = 0, station = 1 }
		private enum sourceType { not_set = -1, twitter = 0, facebook = 1 }
		/// <summary>
		/// These values are written to the buttons' int State. The source click handlers act only
		/// when the state equals available (1).
		/// </summary>
		private enum buttonStates { avail_marked = 0, available = 1, unavail_marked = 2, unavailable = 3 }
		/// <summary>
		/// All instances share this helper and pass myName as the key. init does nothing while it
		/// is null, so it must be set before init is called.
		/// </summary>
		public static IGlobalPlayerCLIHelper globalPlayerCLIHelper = null;
		/// <summary>
		/// A control is added only once, because the myName guard lets init's body run a single
		/// time.
		/// </summary>
		private static List<NewsCtrl> listInitedNewsControls = new List<NewsCtrl>();

		/// <summary>
		/// All four URL properties use OnSourcesChanged, so setting any one of them, for example
		/// through a binding, reruns updateAll.
		/// </summary>
		public static readonly DependencyProperty stationTwitterUrlProperty = DependencyProperty.Register(
			"StationTwitterUrl", typeof(string), typeof(NewsCtrl),
			new FrameworkPropertyMetadata(null, OnSourcesChanged));

		public static readonly DependencyProperty artistTwitterUrlProperty = DependencyProperty.Register(
			"ArtistTwitterUrl", typeof(string), typeof(NewsCtrl),
				new FrameworkPropertyMetadata(null, OnSourcesChanged));

		public static readonly DependencyProperty stationFacebookUrlProperty = DependencyProperty.Register(
			"StationFacebookUrl", typeof(string), typeof(NewsCtrl),
			new FrameworkPropertyMetadata(null, OnSourcesChanged));

		public static readonly DependencyProperty artistFacebookUrlProperty = DependencyProperty.Register(
			"ArtistFacebookUrl", typeof(string), typeof(NewsCtrl),
			new FrameworkPropertyMetadata(null, OnSourcesChanged));

		/// <summary>
		/// The value goes straight into noTwitterTextBlock, which is shown whenever updateAll ends
		/// up with no URL.
		/// </summary>
		public static readonly DependencyProperty emptyStringProperty = DependencyProperty.Register(
			"EmptyString", typeof(string), typeof(NewsCtrl),
			new FrameworkPropertyMetadata(null, OnEmptyStringPropertyPropertyChanged));

		/// <summary>
		/// This affects only the artist and station buttons; the Twitter and Facebook buttons keep
		/// their own visibility.
		/// </summary>
		public static readonly DependencyProperty newsTypeButtonsVisibilityProperty = DependencyProperty.Register(
			"NewsTypeButtonsVisibility",typeof(Visibility),typeof(NewsCtrl),
			new FrameworkPropertyMetadata(Visibility.Visible, OnNewsTypeButtonsVisibilityChanged));

		/// <summary>
		/// A factor of 1.0 means 100 percent browser zoom; HandleZoom converts the factor to a
		/// percentage.
		/// </summary>
		public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register(
			"ZoomFactor",typeof(double),typeof(NewsCtrl),
			new UIPropertyMetadata(1.0, new PropertyChangedCallback(OnZoomFactorChanged)));

		public NewsCtrl()
		{
			InitializeComponent();

			// The scrollbar stands in for the browser's own scrolling. Its values are passed to
			// ScrollToY as document positions.
			sbVertical.ValueChanged += new RoutedPropertyChangedEventHandler<double>(sbVertical_ValueChanged);
			sbVertical.LargeChange = 250;
			sbVertical.SmallChange = 50;
		}

		private string myName = null;
		/// <summary>
		/// These defaults apply only until init replaces them with the saved choices.
		/// </summary>
		private newsType userNewsType = newsType.artist;
		private sourceType userSource = sourceType.twitter;
		private BrowserHost browserHost = null;
		/// <summary>
		/// Set once by the creation callback. Until then, scrollbar moves are not forwarded to the
		/// browser.
		/// </summary>
		private bool isBrowserCreated = false;
		/// <summary>
		/// Zoom as an integer percentage, starting at 100 to match the default ZoomFactor.
		/// </summary>
		private int ieZOOM = 100;

		public void init(string name)
		{
			// Later calls, blank names, or a missing helper are ignored with no error.
			if ((myName == null) && (name != null) && (!string.IsNullOrEmpty(name.Trim())) && (globalPlayerCLIHelper != null))
			{
				MainWndBase.SkinChangedEvent += new Action(OnSkinChanged);
				myName = name;
				userNewsType = (newsType)NewsTabConfig.Instance.GetNewsType(name);
				userSource = (sourceType)NewsTabConfig.Instance.GetSource(name);

				//Initialize native browser
				MainWnd mainwnd = (MainWnd)Application.Current.MainWindow;
				// The host and every helper call share myName as the key. The main window is also
				// given the host so it can dispose it.
				this.browserHost = new BrowserHost(myName);
				mainwnd.AddToDisposableMFCWindows(browserHost);

				// The callbacks are registered before the host joins the visual tree, where
				// HwndHost builds the native window.
				globalPlayerCLIHelper.ActionAfterBrowserScrollSizeChange(myName, this.HandleDocumentSizeChange);
				globalPlayerCLIHelper.ActionAfterBrowserScrollPositionChange(myName, this.HandleDocumentPositionChange);
				globalPlayerCLIHelper.ActionAfterBrowserCreationFinished(myName, this.HandleBrowserCreationFinished);

				hostPlacement.Children.Add(this.browserHost);
				browserHost.Focusable = true;
				browserHost.Focus();
				listInitedNewsControls.Add(this);

				//Initial refresh of this control
				updateAll();
			}
		}

		/// <summary>
		/// Like init(name), with the news type buttons shown in the given host (e.g. a tab's
		/// sub-header) instead of above the browser.
		/// </summary>
		public void init(string name, Panel buttonsHost)
		{
			// The panel moves only if its current parent is a Panel other than buttonsHost, so
			// repeating the call with the same host changes nothing.
			if (buttonsHost != null && newsTypeSelectionTabsPanel.Parent is Panel parent && parent != buttonsHost)
			{
				parent.Children.Remove(newsTypeSelectionTabsPanel);
				buttonsHost.Children.Add(newsTypeSelectionTabsPanel);
			}
			// The panel has already moved even if init then ignores the call.
			init(name);
		}

		public string StationTwitterUrl
		{
			get
			{
				return (string)this.GetValue(NewsCtrl.stationTwitterUrlProperty);
			}
			set
			{
				this.SetValue(NewsCtrl.stationTwitterUrlProperty, value);
			}
		}

		public string ArtistTwitterUrl
		{
			get
			{
				return (string)this.GetValue(NewsCtrl.artistTwitterUrlProperty);
			}
			set
			{
				this.SetValue(NewsCtrl.artistTwitterUrlProperty, value);
			}
		}

		public string StationFacebookUrl
		{
			get
			{
				return (string)this.GetValue(NewsCtrl.stationFacebookUrlProperty);
			}
			set
			{
				this.SetValue(NewsCtrl.stationFacebookUrlProperty, value);
			}
		}

		public string ArtistFacebookUrl
		{
			get
			{
				return (string)this.GetValue(NewsCtrl.artistFacebookUrlProperty);
			}
			set
			{
				this.SetValue(NewsCtrl.artistFacebookUrlProperty, value);
			}
		}

		private static void OnEmptyStringPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			NewsCtrl thisCtrl = d as NewsCtrl;
			if (thisCtrl == null)
				return;
			string newStringValue = e.NewValue as string;
			thisCtrl.noTwitterTextBlock.Text = newStringValue;
		}

		public string EmptyString
		{
			get
			{
				return (string)this.GetValue(NewsCtrl.emptyStringProperty);
			}
			set
			{
				this.SetValue(NewsCtrl.emptyStringProperty, value);
			}
		}

		public Visibility NewsTypeButtonsVisibility
		{
			get
			{
				return (Visibility)this.GetValue(NewsCtrl.newsTypeButtonsVisibilityProperty);
			}
			set
			{
				this.SetValue(NewsCtrl.newsTypeButtonsVisibilityProperty, value);
			}
		}

		private static void OnNewsTypeButtonsVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			NewsCtrl thisCtrl = d as NewsCtrl;
			if (thisCtrl == null)
				return;
			// Both the artist and station buttons always get the same visibility.
			Visibility newVisibility = (Visibility)e.NewValue;
			thisCtrl.btnStationNews.Visibility = newVisibility;
			thisCtrl.btnArtistNews.Visibility = newVisibility;
		}

		public double ZoomFactor
		{
			get
			{
				return (double)this.GetValue(NewsCtrl.ZoomFactorProperty);
			}
			set
			{
				this.SetValue(NewsCtrl.ZoomFactorProperty, value);
			}
		}

		private static void OnZoomFactorChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
		{
			NewsCtrl thisCtrl = dependencyObj as NewsCtrl;
			if (thisCtrl != null)
				thisCtrl.HandleZoom();
		}

		private static void OnSourcesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			NewsCtrl thisCtrl = d as NewsCtrl;
			if (thisCtrl == null)
				return;
			thisCtrl.updateAll();
		}

		/// <summary>
		/// Example: the artist type is selected and both artist URLs are empty, giving
		/// unavail_marked (2). With the station type selected and a Facebook URL set, the result is
		/// available (1).
		/// </summary>
		private void SetStateForArtistNews()
		{
			buttonStates state;

			if (string.IsNullOrEmpty(this.ArtistTwitterUrl) && (string.IsNullOrEmpty(this.ArtistFacebookUrl)))
			{
				state = (userNewsType == newsType.artist) ? buttonStates.unavail_marked : buttonStates.unavailable;
			}
			else
			{
				state = (userNewsType == newsType.artist) ? buttonStates.avail_marked : buttonStates.available;
			}

			this.btnArtistNews.State = (int)state;
		}

		private void SetStateForStationNews()
		{
			buttonStates state;

			if (string.IsNullOrEmpty(this.StationTwitterUrl) && (string.IsNullOrEmpty(this.StationFacebookUrl)))
			{
				state = (userNewsType == newsType.station) ? buttonStates.unavail_marked : buttonStates.unavailable;
			}
			else
			{
				state = (userNewsType == newsType.station) ? buttonStates.avail_marked : buttonStates.available;
			}

			this.btnStationNews.State = (int)state;
		}

		/// <summary>
		/// The result depends on the selected news type. Example: station type, empty
		/// StationTwitterUrl and Twitter as source give unavail_marked. If the type is not_set, the
		/// button stays unavailable.
		/// </summary>
		private void SetStateForTwitter()
		{
			buttonStates state = buttonStates.unavailable;
			if (userNewsType == newsType.artist)
			{
				if (string.IsNullOrEmpty(this.ArtistTwitterUrl))
					state = (userSource == sourceType.twitter) ? buttonStates.unavail_marked : buttonStates.unavailable;
				else
					state = (userSource == sourceType.twitter) ? buttonStates.avail_marked : buttonStates.available;
			}
			if (userNewsType == newsType.station)
			{
				if (string.IsNullOrEmpty(this.StationTwitterUrl))
					state = (userSource == sourceType.twitter) ? buttonStates.unavail_marked : buttonStates.unavailable;
				else
					state = (userSource == sourceType.twitter) ? buttonStates.avail_marked : buttonStates.available;
			}

			this.btnTwitter.State = (int)state;
		}

		private void SetStateForFacebook()
		{
			buttonStates state = buttonStates.unavailable;
			if (userNewsType == newsType.artist)
			{
				if (string.IsNullOrEmpty(this.ArtistFacebookUrl))
					state = (userSource == sourceType.facebook) ? buttonStates.unavail_marked : buttonStates.unavailable;
				else
					state = (userSource == sourceType.facebook) ? buttonStates.avail_marked : buttonStates.available;
			}
			if (userNewsType == newsType.station)
			{
				if (string.IsNullOrEmpty(this.StationFacebookUrl))
					state = (userSource == sourceType.facebook) ? buttonStates.unavail_marked : buttonStates.unavailable;
				else
					state = (userSource == sourceType.facebook) ? buttonStates.avail_marked : buttonStates.available;
			}

			this.btnFacebook.State = (int)state;
		}

		/// <summary>
		/// The skin's ItemDisplayInfoBG colour is passed to the native border as separate R, G and
		/// B ints. A DataContext that implements INewsRefresh is then asked to reload the URLs,
		/// which can set the URL properties and rerun updateAll.
		/// </summary>
		protected void OnSkinChanged()
		{
			if ((Application.Current != null) && GUIUtils.ExistsResource("ItemDisplayInfoBG"))
			{
				System.Windows.Media.Color skinColor = (System.Windows.Media.Color)GUIUtils.GetResource("ItemDisplayInfoBG", null);
				globalPlayerCLIHelper.SetExtraBorderColor(this.myName, (int)skinColor.R, (int)skinColor.G, (int)skinColor.B);
			}

			INewsRefresh newsRefreshData = this.DataContext as INewsRefresh;
			if (newsRefreshData != null)
			{
				newsRefreshData.RefreshNewsURLs();
			}
		}

		/// <summary>
		/// Unlike the source buttons, this applies without a state check, so choosing a news type
		/// with no URLs shows the empty text.
		/// </summary>
		private void btnArtistNews_Click(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrEmpty(this.myName))
			{
				userNewsType = newsType.artist;

				//Save state to config
				if (!string.IsNullOrEmpty(this.myName))
				{
					NewsTabConfig.Instance.SetNewsType(this.myName, (int)userNewsType);
				}

				updateAll();
			}
		}

		private void btnStationNews_Click(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrEmpty(this.myName))
			{
				userNewsType = newsType.station;

				//Save state to config
				if (!string.IsNullOrEmpty(this.myName))
				{
					NewsTabConfig.Instance.SetNewsType(this.myName, (int)userNewsType);
				}

				updateAll();
			}
		}

		private void btnTwitter_Click(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrEmpty(this.myName))
			{
				// A click is ignored if the source is already selected (avail_marked) or has no
				// URL.
				if (this.btnTwitter.State == (int)buttonStates.available)
				{
					userSource = sourceType.twitter;

					//Save state to config
					if (!string.IsNullOrEmpty(this.myName))
					{
						NewsTabConfig.Instance.SetSource(this.myName, (int)userSource);
					}

					updateAll();
				}
			}
		}

		private void btnFacebook_Click(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrEmpty(this.myName))
			{
				if (this.btnFacebook.State == (int)buttonStates.available)
				{
					userSource = sourceType.facebook;

					//Save state to config
					if (!string.IsNullOrEmpty(this.myName))
					{
						NewsTabConfig.Instance.SetSource(this.myName, (int)userSource);
					}

					updateAll();
				}
			}
		}

		/// <summary>
		/// Called before a new page loads. The scrollbar stays hidden until
		/// HandleDocumentSizeChange reports a positive maximum.
		/// </summary>
		private void InitScroll()
		{
			this.sbVertical.Value = 0;
			this.sbVertical.Maximum = 0;
			this.sbVertical.Visibility = Visibility.Hidden;
		}

		private void HandleDocumentSizeChange()
		{
			if (NewsCtrl.globalPlayerCLIHelper != null)
			{
				int MaxScroll = NewsCtrl.globalPlayerCLIHelper.GetScrollMax(this.myName);
				this.sbVertical.Maximum = MaxScroll;
				// The scrollbar is only ever shown here. Hiding it again is left to InitScroll.
				if ((MaxScroll > 0) && (this.sbVertical.Visibility != Visibility.Visible))
				{
					sbVertical.Visibility = Visibility.Visible;
				}
			}
		}

		private void HandleDocumentPositionChange()
		{
			if (NewsCtrl.globalPlayerCLIHelper != null)
			{
				int scrollPos = NewsCtrl.globalPlayerCLIHelper.GetScrollPos(this.myName);
				// The position is clamped to 0..Maximum, so 900 with a maximum of 600 becomes 600.
				// Setting Value raises ValueChanged, which sends the position back through
				// ScrollToY.
				if (scrollPos < 0)
					scrollPos = 0;
				if (scrollPos > this.sbVertical.Maximum)
					scrollPos = (int)this.sbVertical.Maximum;
				this.sbVertical.Value = scrollPos;
			}
		}

		private void HandleBrowserCreationFinished()
		{
			// Only the first notification counts. If the load in init failed and cleared
			// lastUrlShown, this updateAll retries it.
			if (this.isBrowserCreated == false)
			{
				this.isBrowserCreated = true;
				updateAll();
			}
		}

		private void sbVertical_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if ((NewsCtrl.globalPlayerCLIHelper != null) && this.isBrowserCreated)
			{
				// The value is truncated to int, and the scroll runs later through the dispatcher
				// instead of inside the value-change event.
				int newValue = (int)e.NewValue;
				UIDispatcher.BeginInvoke(delegate() { NewsCtrl.globalPlayerCLIHelper.ScrollToY(this.myName, newValue); });
			}
		}

		private void webBrowserGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			// A wheel notch up (Delta +120) lowers Value by 120. The scrollbar clamps the result
			// to its range, and marking the event handled keeps it from reaching the native
			// window.
			this.sbVertical.Value = this.sbVertical.Value - e.Delta;
			e.Handled = true;
		}

		private void HandleZoom()
		{
			// The result is truncated, so 1.25 gives 125 but 1.005 gives 100, which causes no
			// update when the zoom is already 100.
			double floatZoom = 100.0 * ZoomFactor;
			int newZOOM = (int)floatZoom;

			if (newZOOM != ieZOOM)
			{
				ieZOOM = newZOOM;
				updateAll();
			}
		}

		/// <summary>
		/// These record what the browser last received so updateAll can skip reloads; an empty
		/// lastUrlShown means no successful load.
		/// </summary>
		private int lastZoom = 100;
		private string lastUrlShown = string.Empty;

		protected void updateAll()
		{
			// Button states are refreshed on every call, even when no URL can be shown.
			this.SetStateForArtistNews();
			this.SetStateForStationNews();
			this.SetStateForTwitter();
			this.SetStateForFacebook();

			string url = null;

			// The selected source falls back to the other one. Example: artist with Facebook as
			// source, an empty ArtistFacebookUrl and a set ArtistTwitterUrl show the Twitter URL
			// while Facebook stays selected. A not_set type or source leaves url null.
			switch (this.userNewsType)
			{
				case newsType.artist:
				{
					switch (this.userSource)
					{
						case sourceType.facebook:
						{
							url = string.IsNullOrEmpty(this.ArtistFacebookUrl) ? this.ArtistTwitterUrl : this.ArtistFacebookUrl;
							break;
						}
						case sourceType.twitter:
						{
							url = string.IsNullOrEmpty(this.ArtistTwitterUrl) ? this.ArtistFacebookUrl : this.ArtistTwitterUrl;
							break;
						}
					}
					break;
				}
				case newsType.station:
				{
					switch (this.userSource)
					{
						case sourceType.facebook:
						{
							url = string.IsNullOrEmpty(this.StationFacebookUrl) ? this.StationTwitterUrl : this.StationFacebookUrl;
							break;
						}
						case sourceType.twitter:
						{
							url = string.IsNullOrEmpty(this.StationTwitterUrl) ? this.StationFacebookUrl : this.StationTwitterUrl;
							break;
						}
					}
					break;
				}
			}

			bool urlSpecified = !string.IsNullOrEmpty(url);
			if (urlSpecified && (globalPlayerCLIHelper != null) && !string.IsNullOrEmpty(myName))
			{
				if (url != this.lastUrlShown)
				{
					// For a new URL, the scroll is reset and the zoom applied before loading. A
					// failed load clears lastUrlShown so the next updateAll tries again.
					InitScroll();
					globalPlayerCLIHelper.SetGUIZoom(this.myName, this.ieZOOM);
					this.lastZoom = this.ieZOOM;

					if (globalPlayerCLIHelper.ShowPageInScrollBrowser(this.myName, url))
					{
						this.lastUrlShown = url;
					}
					else
					{
						this.lastUrlShown = string.Empty;
					}
				}
				else
				{
					// For the same URL, only a changed zoom is pushed, with no reload.
					if (this.lastZoom != this.ieZOOM)
					{
						globalPlayerCLIHelper.SetGUIZoom(this.myName, this.ieZOOM);
					}
					this.lastZoom = this.ieZOOM;
				}
			}

			// With no URL, the grid is hidden but still keeps its layout space, and the empty text
			// is shown instead.
			this.noTwitterTextBlock.Visibility = (urlSpecified ? Visibility.Collapsed : Visibility.Visible);
			this.webBrowserGrid.Visibility = (urlSpecified ? Visibility.Visible : Visibility.Hidden);

			this.Focusable = true;
			this.Focus();
		}
	}
}
