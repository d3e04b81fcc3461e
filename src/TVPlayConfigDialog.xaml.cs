/*
 * Provides a single reusable settings window for browser-based TV playback, bound to one shared
 * TVPlayConfigModel. The window's buttons read and write the model's URL and layout values,
 * exchange them with the clipboard as text, and hand the model's ZoomInfo, or null to reset, to
 * the browser player. The model keeps ZoomInfo in step with its settings: each layout setter
 * recomputes it, and any PropertyChanged raised on the model recomputes it again. Because the
 * model is a process-wide singleton, its values survive closing and reopening the window.
 */
using TormeraComponents;
using GlobalPlayer;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Input;

namespace CytaRo
{
	public partial class TVPlayConfigDialog : WPFWindow
	{
		/// <summary>
		/// True only when Ctrl, Shift and Alt are all held at the moment of the call; other
		/// modifiers such as Windows are not checked, so Ctrl+Shift+Alt+Win also counts.
		/// </summary>
		static public bool isEnabled()
		{
			bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
			bool shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
			bool alt = (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt;
			return ctrl && shift && alt;
		}

		static public void OpenDialog_Click(object sender, RoutedEventArgs e)
		{
			show();
		}

		/// <summary>
		/// Holds the one open window and is cleared in the Closed handler, so show() builds a fresh
		/// window next time, since a closed WPF window cannot be shown again.
		/// </summary>
		static private TVPlayConfigDialog instance;
		private TVPlayConfigModel model;

		/// <summary>
		/// Creates the window on first use or after it was closed, otherwise brings back the
		/// existing one through the Show method below.
		/// </summary>
		static public void show()
		{
			if (instance == null)
				instance = new TVPlayConfigDialog();
			instance.Show();
		}

		public TVPlayConfigDialog()
		{
			InitializeComponent();

			// Every dialog shares TVPlayConfigModel.Instance, so a window built after closing
			// shows the values the previous one left.
			DataContext = model = TVPlayConfigModel.Instance;

			Loaded += TVPlayConfigDialog_Loaded;
			Closed += TVPlayConfigDialog_Closed;
			btnOpenUrl.Click += BtnOpenUrl_Click;
			btnCopyUrl.Click += BtnCopyUrl_Click;
			btnPasteUrl.Click += BtnPasteUrl_Click;
			btnPlayUrl.Click += BtnPlayUrl_Click;
			btnApplyConfig.Click += BtnApplyConfig_Click;
			btnCopyConfig.Click += BtnCopyConfig_Click;
			btnPasteConfig.Click += BtnPasteConfig_Click;
			btnResetConfig.Click += BtnResetConfig_Click;
		}

		private void TVPlayConfigDialog_Loaded(object sender, RoutedEventArgs e)
		{
			// The window sizes itself to its content for the first layout, then switches to manual
			// so later content changes do not resize it.
			SizeToContent = SizeToContent.Manual;
		}

		/// <summary>
		/// Hides rather than overrides Window.Show, so this runs only when called through a
		/// TVPlayConfigDialog reference, as show() does. Setting Owner keeps the window above the
		/// main window, and restoring a minimized state makes a repeated show() bring it back
		/// instead of leaving it minimized.
		/// </summary>
		public new void Show()
		{
			Owner = Application.Current.MainWindow;
			base.Show();
			if (WindowState == WindowState.Minimized) // undo minimize
				WindowState = WindowState.Normal;
		}

		private void TVPlayConfigDialog_Closed(object sender, EventArgs e)
		{
			instance = null;
		}

		private void BtnOpenUrl_Click(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrEmpty(model.URL))
				return;
			BrowserHelper.OpenUrl(model.URL);
		}

		private void BtnCopyUrl_Click(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrEmpty(model.URL))
				return;
			Clipboard.SetText(model.URL);
		}

		private void BtnPasteUrl_Click(object sender, RoutedEventArgs e)
		{
			// Only non-empty clipboard text replaces the URL; an empty clipboard leaves it
			// untouched.
			var text = Clipboard.GetText();
			if (!string.IsNullOrEmpty(text))
				model.URL = text;
		}

		private void BtnPlayUrl_Click(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrEmpty(model.URL))
				return;
			TVProgramsPlayer.Instance.playExternalUrl(model.URL, "custom url");
		}

		private void BtnCopyConfig_Click(object sender, RoutedEventArgs e)
		{
			// Writes the six layout values as comma-separated integers in the same order
			// BtnPasteConfig_Click reads them, e.g. 1280,720,0,40,1280,760.
			var configData =
				model.BrowserWidth + "," +
				model.BrowserHeight + "," +
				model.VideoLeft + "," +
				model.VideoTop + "," +
				model.VideoRight + "," +
				model.VideoBottom
				;
			Clipboard.SetText(configData);
		}

		private void BtnPasteConfig_Click(object sender, RoutedEventArgs e)
		{
			var configData = Clipboard.GetText();
			if (configData == null)
				return;
			var parts = configData.Split(',');
			// Fewer than six fields leaves the model unchanged and extra fields are ignored. Each
			// field that does not parse, e.g. 12.5 or abc, becomes 0 through getInt. Each property
			// setter runs updateZoomInfo, so ZoomInfo is recomputed once per assigned field during
			// a paste.
			if (parts.Length < 6)
				return;
			model.BrowserWidth = getInt(parts[0]);
			model.BrowserHeight = getInt(parts[1]);
			model.VideoLeft = getInt(parts[2]);
			model.VideoTop = getInt(parts[3]);
			model.VideoRight = getInt(parts[4]);
			model.VideoBottom = getInt(parts[5]);
		}

		private void BtnResetConfig_Click(object sender, RoutedEventArgs e)
		{
			// Sends null instead of the model's ZoomInfo; the values in the model are left as they
			// are.
			setPlayerZoomInfo(null);
		}

		private void BtnApplyConfig_Click(object sender, RoutedEventArgs e)
		{
			// Sends the model's ZoomInfo object, which updateZoomInfo has kept in step with the
			// dialog's fields.
			setPlayerZoomInfo(model.ZoomInfo);
		}

		private void setPlayerZoomInfo(TVProgramsZoomInfo zoomInfo)
		{
			TVProgramsPlayer.Instance.browserPlayer.setZoomInfo(zoomInfo);
		}

		/// <summary>
		/// Any parse failure, whether null, empty, non-numeric or outside the int range, yields 0
		/// instead of an exception.
		/// </summary>
		private int getInt(string s)
		{
			try
			{
				return int.Parse(s);
			}
			catch (Exception)
			{
				return 0;
			}
		}
	}

	public class TVPlayConfigModel : BindableObject
	{
		/// <summary>
		/// Created on first Instance access and then shared by every dialog for the life of the
		/// process.
		/// </summary>
		static private TVPlayConfigModel instance;
		static public TVPlayConfigModel Instance
		{
			get
			{
				if (instance == null)
					instance = new TVPlayConfigModel();
				return instance;
			}
		}

		////////////////////////////////////////////////////////////////////////
		private TVPlayConfigModel()
		{
			// ZoomInfo must exist before updateZoomInfo writes into it, and this first update runs
			// before the PropertyChanged handler is attached.
			ZoomInfo = new TVProgramsZoomInfo();
			updateZoomInfo();
			PropertyChanged += TVPlayConfigModel_PropertyChanged;
		}

		/// <summary>
		/// Recomputes ZoomInfo after every notified property change, including status strings and
		/// HideVideoControls, whose setter does not call updateZoomInfo itself.
		/// </summary>
		private void TVPlayConfigModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			updateZoomInfo();
		}

		////////////////////////////////////////////////////////////////////////
		// Global
		public bool PlayTVInIE
		{
			// Passes straight through to GlobalPlayerControlsDataModel without raising a
			// notification of its own.
			get { return GlobalPlayerControlsDataModel.Instance.PlayTVInIE; }
			set { GlobalPlayerControlsDataModel.Instance.PlayTVInIE = value; }
		}

		////////////////////////////////////////////////////////////////////////
		public void updateZoomInfo()
		{
			ZoomInfo.hideVideoControls = HideVideoControls;
			ZoomInfo.fullScreen = FullScreen;
			// An interval is set only when retrying is on and the interval is at least 1 ms; e.g.
			// RetryFullScreen true with 500 gives 500, with 0 gives null.
			if (RetryFullScreen && RetryFullScreenIntervalMilliSecs >= 1)
				ZoomInfo.retryFullScreenIntervalMilliSecs = RetryFullScreenIntervalMilliSecs;
			else
				ZoomInfo.retryFullScreenIntervalMilliSecs = null;
			// In full-screen mode browserSize and videoRect are not touched, so they keep whatever
			// the last windowed update wrote. Otherwise the edges become a rectangle: left 10, top
			// 20, right 110, bottom 220 gives x 10, y 20, width 100, height 200; a right edge
			// below the left yields a negative width.
			if (!FullScreen)
			{
				ZoomInfo.browserSize = new Size(BrowserWidth, BrowserHeight);
				ZoomInfo.videoRect = new Int32Rect(VideoLeft, VideoTop, VideoRight - VideoLeft, VideoBottom - VideoTop);
			}
		}

		////////////////////////////////////////////////////////////////////////
		public TVProgramsZoomInfo ZoomInfo { get; private set; }

		////////////////////////////////////////////////////////////////////////
		private bool autoApplyConfig = true;
		public bool AutoApplyConfig { get { return autoApplyConfig; } set { SetAndNotify(ref autoApplyConfig, value); } }

		////////////////////////////////////////////////////////////////////////
		private string stationName = "";
		public string StationName { get { return stationName; } set { SetAndNotify(ref stationName, value); } }

		////////////////////////////////////////////////////////////////////////
		public string url = "";
		public string URL { get { return url; } set { SetAndNotify(ref url, value); } }

		////////////////////////////////////////////////////////////////////////
		public bool HideVideoControls
		{
			get { return GlobalPlayerControlsDataModel.Instance.HideTVHtmlVideoControls; }
			// The value lives in GlobalPlayerControlsDataModel, so this setter raises the
			// notification by name itself.
			set { GlobalPlayerControlsDataModel.Instance.HideTVHtmlVideoControls = value; Notify("HideVideoControls"); }
		}

		////////////////////////////////////////////////////////////////////////
		// Zoom info
		private bool fullScreen = true;
		public bool FullScreen
		{
			get { return fullScreen; }
			set
			{
				SetAndNotify(ref fullScreen, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private bool retryFullScreen = true;
		public bool RetryFullScreen
		{
			get { return retryFullScreen; }
			set
			{
				SetAndNotify(ref retryFullScreen, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private int retryFullScreenIntervalMilliSecs = 500;
		public int RetryFullScreenIntervalMilliSecs
		{
			get { return retryFullScreenIntervalMilliSecs; }
			set
			{
				SetAndNotify(ref retryFullScreenIntervalMilliSecs, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private int browserWidth = 0;
		public int BrowserWidth
		{
			get { return browserWidth; }
			set
			{
				SetAndNotify(ref browserWidth, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private int browserHeight = 0;
		public int BrowserHeight
		{
			get { return browserHeight; }
			set
			{
				SetAndNotify(ref browserHeight, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private int videoLeft = 0;
		public int VideoLeft
		{
			get { return videoLeft; }
			set
			{
				SetAndNotify(ref videoLeft, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private int videoTop = 0;
		public int VideoTop
		{
			get { return videoTop; }
			set
			{
				SetAndNotify(ref videoTop, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private int videoRight = 0;
		public int VideoRight
		{
			get { return videoRight; }
			set
			{
				SetAndNotify(ref videoRight, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		private int videoBottom = 0;
		public int VideoBottom
		{
			get { return videoBottom; }
			set
			{
				SetAndNotify(ref videoBottom, value);
				updateZoomInfo();
			}
		}

		////////////////////////////////////////////////////////////////////////
		// Status info
		private string videoSize = "";
		public string VideoSize { get { return videoSize; } set { SetAndNotify(ref videoSize, value); } }

		////////////////////////////////////////////////////////////////////////
		private string videoWindowSize = "";
		public string VideoWindowSize { get { return videoWindowSize; } set { SetAndNotify(ref videoWindowSize, value); } }

		////////////////////////////////////////////////////////////////////////
		private string zoom = "";
		public string Zoom { get { return zoom; } set { SetAndNotify(ref zoom, value); } }

		////////////////////////////////////////////////////////////////////////
		private string debugInfo = "";
		public string DebugInfo { get { return debugInfo; } set { SetAndNotify(ref debugInfo, value); } }
	}
}
