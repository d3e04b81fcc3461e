/*
 * Hosts the music universe canvas in a scroll viewer, binds it to its data model and moves the
 * control between the normal tab layout and a modal full-screen window. setNormalView supplies the
 * tab view, its parent collection and the search logic, and SetDataModel binds the model,
 * subscribes ShowMusicZoom to OnDataFileLoaded and hooks SizeChanged. While the canvas is neither
 * initialized nor loading, a size change can start LoadData, which reads the data file on a
 * background task. When the model reports the file as loaded, ShowMusicZoom moves onto the UI
 * dispatcher and either opens full screen (standalone) or embeds the canvas behind a minimum-size
 * check. Buttons, touch, the wheel and the context menu all zoom by the model's ZoomFactor or its
 * inverse.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using TormeraComponents;
using TormeraComponents.Utils;
using SearchMusic;

namespace CytaRo.MusicUniverse
{
	/// <summary>
	/// Interaction logic for MusicUniverseUserControl.xaml
	/// </summary>
	public partial class MusicUniverseUserControl : UserControlEx
	{
		/// <summary>
		/// Assigned only by SetDataModel, and nearly every member dereferences it, so SetDataModel
		/// must run before any of them.
		/// </summary>
		private MusicUniverseDataModel MUDataModel = null;

		private MusicUniverseDebugWindow _debugWindow = null;
		private MUFullScreenWindow _fullScreenWindow = null;

		/// <summary>
		/// Captured by openFullScreen just before the control is removed from it, so that
		/// ExitFullScreen can put the control back.
		/// </summary>
		private Panel _originalParent = null;
		/// <summary>
		/// Both come from setNormalView: tabView is removed from viewParent when going full screen
		/// and added back on exit.
		/// </summary>
		private UIElementCollection viewParent = null;
		private UIElement tabView = null;

		/// <summary>
		/// Below either limit, CheckAvailableSpaceForMusicUniverse hides the canvas and shows the
		/// not-enough-space panel instead.
		/// </summary>
		private const int minimumWidthForMUShow = 200;
		private const int minimumHeightForMuShow = 150;

		bool startLoadData = false;

		public bool CanvasIsInitialized = false;
		/// <summary>
		/// True while the background load task runs, so further size changes do not start a second
		/// load.
		/// </summary>
		private bool _canvasIsLoading = false;

		SearchMusicBusinessLogic searchBusinessLogic = null;

		public MusicUniverseUserControl()
		{
			InitializeComponent();
		}

		private void MusicUniverseUserControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// searchBusinessLogic is dereferenced here, so setNormalView must have run before the
			// first size change after SetDataModel.
			if (CanvasIsInitialized == false && _canvasIsLoading == false)
			{
				if (searchBusinessLogic.DataModel.IsMusicZoomTabSelected && MUDataModel.IsStandaloneMusicUniverse == false)
				{
					LoadData();
				}
			}
		}

		public void setNormalView(UIElement tabView, UIElementCollection viewParent, SearchMusicBusinessLogic searchBusinessLogic)
		{
			this.tabView = tabView;
			this.searchBusinessLogic = searchBusinessLogic;
			this.viewParent = viewParent;
		}

		public void SetDataModel(MusicUniverseDataModel dm, Action<string> onItemSelectedCallback, Action<bool> onPlaySelectedItemCallback)
		{
			MUDataModel = dm;
			musicUniverseCanvas.SetDataModel(dm, onItemSelectedCallback, onPlaySelectedItemCallback);

			DataContext = MUDataModel;

			MUDataModel.OnDataFileLoaded += ShowMusicZoom;

			this.SizeChanged += MusicUniverseUserControl_SizeChanged;
		}

		internal void LoadData()
		{
			if (CanvasIsInitialized == false)
			{
				// The flag is set before Start so that a task finishing at once cannot clear it
				// first and leave it stuck at true.
				Task task = new Task(() => {

					MUDataModel.LoadDataFile(null, false);

					_canvasIsLoading = false;
				});
				_canvasIsLoading = true;
				task.Start();
			}
		}

		/// <summary>
		/// Runs on the UI thread through ShowMusicZoom; the standalone branch blocks inside
		/// openFullScreen until its dialog closes.
		/// </summary>
		internal void InitializeAndShowMusicZoom()
		{
			if (_debugWindow != null)
				_debugWindow.Show();

			musicUniverseCanvas.Init();

			SplashScreenHelper.Instance.splashText(GUIUtils.GetStringResource("Splash_Message_Loading_Data"));

			musicUniverseCanvas.ViewLoaded();

			musicUniverseScrollViewer.Visibility = Visibility.Visible;

			if (MUDataModel.IsStandaloneMusicUniverse)
			{
				openFullScreen();
			}
			else
			{
				// Checks the control's current size once, then follows later size changes of the
				// panel.
				CheckAvailableSpaceForMusicUniverse(base.ActualWidth, base.ActualHeight);
				musicUniversePanel.SizeChanged += musicUniversePanel_SizeChanged;

				// Only the embedded branch sets this flag, and once it is set, SizeChanged no
				// longer calls LoadData.
				CanvasIsInitialized = true;

				MUDataModel.selectItemOnMap(TormeraConcept.CurrentTormeraConcept.getProposal());
			}
		}

		private void ShowMusicZoom()
		{
			Logger.Instance().WriteLog(LogLevels.INFO, "MU Show started");

			// The loaded event may be raised from the background load task, so the canvas work is
			// dispatched to the UI thread.
			UIDispatcher.Invoke( () => {

				InitializeAndShowMusicZoom();

			});

			Logger.Instance().WriteLog(LogLevels.INFO, "MU Show Ended");
		}

		private void musicUniversePanel_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			CheckAvailableSpaceForMusicUniverse(e.NewSize.Width, e.NewSize.Height);
		}

		private void CheckAvailableSpaceForMusicUniverse(double availableWidth, double availableHeight)
		{
			// Example: 180 by 300 fails the width limit of 200, so the canvas collapses even
			// though the height is enough.
			if (availableWidth < minimumWidthForMUShow || availableHeight < minimumHeightForMuShow)
			{
				musicUniverseScrollViewer.Visibility = Visibility.Collapsed;
				stackPanelNotEnoughtSpaceForMU.Visibility = Visibility.Visible;
			}
			else
			{
				musicUniverseScrollViewer.Visibility = Visibility.Visible;
				stackPanelNotEnoughtSpaceForMU.Visibility = Visibility.Collapsed;
			}
		}

		private void musicUniverseCanvas_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
		{
			musicUniverseCanvas.CanvasSizeChanged(e.NewSize, e.PreviousSize);
		}

		/// <summary>
		/// Moves this control and the tab view into a modal window. ShowDialog blocks until the
		/// window closes, and then a standalone instance calls actionExitTormera.
		/// </summary>
		public void openFullScreen()
		{
			SplashScreenHelper.Instance.splashText(GUIUtils.GetStringResource("Splash_Message_Init_GUI"));

			_fullScreenWindow = new MUFullScreenWindow();

			_fullScreenWindow.WebCtrl.setDataModel(MUDataModel.MusicZoomWebCtrlDataModel);

			if (MUDataModel.IsStandaloneMusicUniverse)
				UIDispatcher.BeginInvoke(() => { if (Application.Current.MainWindow != null) Application.Current.MainWindow.Visibility = Visibility.Collapsed; });

			// The current visual parent must be a Panel, because its Children collection is used
			// both here and in ExitFullScreen.
			_originalParent = VisualTreeHelper.GetParent(this) as Panel;

			_originalParent.Children.Remove(this);
			viewParent.Remove(tabView);
			_fullScreenWindow.InitializeMusicUniverseFullScreen(this, tabView, searchBusinessLogic);

			searchBusinessLogic.setInMusicUniverseWindow(true);
			MUDataModel.IsFullScreenMusicUniverse = true;

			// Queued on the dispatcher, so the main window is minimized and removed from the
			// taskbar only after the current work yields, while the dialog is opening.
			UIDispatcher.BeginInvoke( () => { Application.Current.MainWindow.WindowState = WindowState.Minimized; Application.Current.MainWindow.ShowInTaskbar = false; });

			_fullScreenWindow.Loaded += _fullScreenWindow_Loaded;
			_fullScreenWindow.ShowDialog();

			// Reached only after the dialog closes; for an embedded instance ExitFullScreen closes
			// it after re-parenting.
			_fullScreenWindow = null;

			if (MUDataModel.IsStandaloneMusicUniverse)
			{
				MUDataModel.actionExitTormera?.Invoke(false);
			}
		}

		public void OpenMusicZoomInFullScreen()
		{
			// Toggles: the model's full-screen flag decides which way to go.
			if (MUDataModel.IsFullScreenMusicUniverse)
				ExitFullScreen();
			else
				openFullScreen();
		}

		private void musicUniverseCanvas_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			// The zoom centers on the mouse unless the canvas returns a point for an item under
			// the mouse.
			Point point = Mouse.GetPosition(musicUniverseCanvas);

			Nullable<Point> ptr = musicUniverseCanvas.GetPointToZoomIsMouseIsOverItem();
			if (ptr != null)
			{
				point = ptr.Value;
			}

			// One wheel notch reports a Delta of 120, so a Delta of 120 zooms by ZoomFactor and a
			// Delta of -240 zooms by ZoomFactor to the power -2.
			musicUniverseCanvas.Zoom(Math.Pow(MUDataModel.ZoomFactor, (double)e.Delta / 120), point);
		}

		protected override Size MeasureOverride(Size availableSize)
		{
			// The measured size is passed on unchanged; only the first measure flips
			// startLoadData.
			Size size = base.MeasureOverride(availableSize);

			if (startLoadData == false)
			{
				startLoadData = true;
			}

			return size;
		}

		private void _fullScreenWindow_Loaded(object sender, RoutedEventArgs e)
		{
			SplashScreenHelper.Instance.splashDestroy();
		}

		public void ExitFullScreen()
		{
			// Closing the window ends the ShowDialog call inside openFullScreen; the control and
			// tab view are then returned to the parents saved on entry.
			_fullScreenWindow.Close();

			_originalParent.Children.Add(this);
			viewParent.Add(tabView);

			searchBusinessLogic.setInMusicUniverseWindow(false);

			MUDataModel.IsFullScreenMusicUniverse = false;

			Application.Current.MainWindow.WindowState = WindowState.Normal;
			Application.Current.MainWindow.ShowInTaskbar = true;
			Application.Current.MainWindow.Activate();
		}

		public void OpenDebugWindow()
		{
			// Allows one debug window at a time, and none while in full screen.
			if (_debugWindow == null && MUDataModel.IsFullScreenMusicUniverse == false)
			{
				_debugWindow = new MusicUniverseDebugWindow(MUDataModel);

				EventHandler debugWindowClosedEventHandler = null;
				// The handler unsubscribes itself and clears the field, so a later call can open a
				// new window.
				debugWindowClosedEventHandler = (object senderObj, EventArgs eventArgs) => {
					_debugWindow.Closed -= debugWindowClosedEventHandler;

					_debugWindow = null;
				};

				_debugWindow.Closed += debugWindowClosedEventHandler;

				_debugWindow.Show();
			}
		}

		public MusicUniverseDataModel GetDataModel()
		{
			return MUDataModel;
		}


		#region Buttons

		public void btnZoomIn_Click(object sender, RoutedEventArgs e)
		{
			ZoomIn();
		}

		public void btnZoomOut_Click(object sender, RoutedEventArgs e)
		{
			ZoomOut();
		}

		public void btnZoomReset_Click(object sender, RoutedEventArgs e)
		{
			ZoomReset();
		}

		public void btnToggleFullscreen_Click(object sender, RoutedEventArgs e)
		{
			OpenMusicZoomInFullScreen();
		}
		private void btnZoomIn_TouchDown(object sender, TouchEventArgs e)
		{
			ZoomIn();
		}

		private void btnZoomOut_TouchDown(object sender, TouchEventArgs e)
		{
			ZoomOut();
		}

		private void btnZoomReset_TouchDown(object sender, TouchEventArgs e)
		{
			ZoomReset();
		}

		private void btnFullscreen_TouchDown(object sender, TouchEventArgs e)
		{
			OpenMusicZoomInFullScreen();
		}

		private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			musicUniverseCanvas.ViewChanged();
		}

		/// <summary>
		/// Zooms about the middle of the visible area: with a visible size of 800 by 600 the center
		/// is (400, 300).
		/// </summary>
		private void ZoomIn()
		{
			musicUniverseCanvas.Zoom(
				MUDataModel.ZoomFactor,
				new Point(MUDataModel.VisibleWidth / 2, MUDataModel.VisibleHeight / 2));
		}

		private void ZoomOut()
		{
			musicUniverseCanvas.Zoom(
				1 / MUDataModel.ZoomFactor,
				new Point(MUDataModel.VisibleWidth / 2, MUDataModel.VisibleHeight / 2));
		}

		private void ZoomReset()
		{
			musicUniverseCanvas.Reset();
		}

		/// <summary>
		/// Context-menu zooms use the mouse position within the canvas instead of the view center.
		/// </summary>
		private void MenuItemZoomIn_Click(object sender, RoutedEventArgs e)
		{
			Point mouseLocationInCanvas = Mouse.GetPosition(musicUniverseCanvas);
			musicUniverseCanvas.Zoom(
				MUDataModel.ZoomFactor,
				mouseLocationInCanvas);
		}

		private void MenuItemZoomOut_Click(object sender, RoutedEventArgs e)
		{
			Point mouseLocationInCanvas = Mouse.GetPosition(musicUniverseCanvas);
			musicUniverseCanvas.Zoom(
				1 / MUDataModel.ZoomFactor,
				mouseLocationInCanvas);
		}

		private void musicUniverseCanvas_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// A double right-click closes the context menu and zooms out at the mouse position.
			if (e.ClickCount > 1)
			{
				rightClickMenu.IsOpen = false;
				Point mouseLocationInCanvas = Mouse.GetPosition(musicUniverseCanvas);
				musicUniverseCanvas.Zoom(1 / MUDataModel.ZoomFactor, mouseLocationInCanvas);
			}
		}
		#endregion
	}
}
