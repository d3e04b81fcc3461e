/*
 * Keeps a WPF window in step with a sticker model: the window takes its position from the model's
 * header and writes its rendered size back into it. It follows the model's visibility and location
 * events by queuing the updates onto the UI dispatcher. OpenWindow and CloseWindow check IsOpen,
 * so the paired frame is opened or closed only when the state actually changes. If the model has
 * auto-hide, a one-second timer counts down while the mouse is away and then marks the model
 * auto-hidden. The save and stop buttons pass the captured item to the model's item saver.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;

using BelsaTra.RSControls;
using BelsaTra.Utils;

using Capture;


/* Overview:
	The purpose of this file/class is to display the video sticker window.  There is a timer that toggles
	its autohide feature.  The window being shown is reported to the usage statistics. */

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for PickVideoStickerWindow.xaml
	/// </summary>
	public partial class PickVideoStickerWindow : WPFWindow, IPickVideoStickerWindow
	{
		/// <summary>
		/// Counted in timer ticks of one second each, so with 4 the sticker is marked auto-hidden
		/// about four seconds after it becomes visible.
		/// </summary>
		private static int AUTO_HIDE_TIME = 4; // seconds
		private DispatcherTimer autoHideTimer;
		private IPickVideoSticker _sticker		= null;
		private IVideoStickerFrame _frame		= null;
		bool isMouseOver = false;
		int autoHideTimeCur = 0;
//--------------------------------------------------------------------------------//
		public PickVideoStickerWindow( IPickVideoSticker pickVideoSticker )
		{
			_sticker	= pickVideoSticker;
			_frame		= _sticker.Frame;

			IsOpen		= false;                 // Either by user or application

			InitializeComponent();

			// These header sizes come from the designed Width and MinHeight before layout;
			// Window_Loaded and Window_SizeChanged later replace them with the actual size.
			DataContext = _sticker;
			_sticker.Header.Width = (int)this.Width;
			_sticker.Header.Height = (int)this.MinHeight;
			
			Left = _sticker.Header.Left;
			Top = _sticker.Header.Top;

			CreateAutoHideTimer();

			// These handlers are removed again in Window_Unloaded; both handlers queue their work
			// through UIDispatcher.
			_sticker.IsVisibleChanged += _pickVideoSticker_IsVisibleChanged;
			_sticker.LocationChanged += _pickVideoSticker_LocationChanged;

		    UsageStatistics.IncrementReport("CaptureWndShown", 1);
		}

        private bool IsOpen { get; set; }

		public void OpenWindow()
		{
			if( !IsOpen )
			{
				Show();
				_frame.Open();
				_frame.SetTopmost();
				IsOpen = true;
			}
			
			// These flags are set even when the window is already open, so a repeated call still
			// resets the lock and the alert.
			_sticker.IsLocked = true;
			_sticker.IsAlert = false;
		}

		public void CloseWindow()
		{
			if( IsOpen )
			{
				// The sticker is detached and its frame closed before the window itself closes.
				_sticker.IsAttached = false;
				_frame.Close();
				Close();
                IsOpen = false;
			}
		}

		private void Window_Loaded(object sender, EventArgs e)
		{
			this.Visibility = System.Windows.Visibility.Hidden;	// otherwise it stays hidden, we need to hook on height and regroup:(

			_sticker.Header.Width = (int)this.ActualWidth;
			_sticker.Header.Height = (int)this.ActualHeight;
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			_sticker.IsVisibleChanged -= _pickVideoSticker_IsVisibleChanged;
			_sticker.LocationChanged -= _pickVideoSticker_LocationChanged;
			StopAutoHideTimer();
		}

		private void Window_Closed(object sender, EventArgs e)
		{
		}

		private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			_sticker.Header.Width = (int)this.ActualWidth;
			_sticker.Header.Height = (int)this.ActualHeight;
		}


		private void _pickVideoSticker_IsVisibleChanged(bool isVisible)
		{
			// The delegate captures isVisible, so each queued update applies the value that was
			// passed with its own event.
			Action action = delegate()
				{
					UpdateVisibility( isVisible );

					if( isVisible )
						StartAutoHideTimer();
				};

			UIDispatcher.BeginInvoke(action);
		}
		
		private void _pickVideoSticker_LocationChanged()
		{
			Action action = delegate()
						{
							Left = _sticker.Header.Left;
							Top = _sticker.Header.Top;
						};

			UIDispatcher.BeginInvoke(action);
		}


		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			_sticker.onVideoStickerWindowClosed();
		}

		private void CaptureSessionSaveButton_CapturedItemSaved(object sender, RoutedEventArgs e)
		{
			CapturedItem item = e.OriginalSource as CapturedItem;
			if (item != null)
				_sticker.ItemSaver.SaveItem(item);
		}

		private void CaptureSessionSaveButton_CapturedItemStopped(object sender, RoutedEventArgs e)
		{
			CapturedItem item = e.OriginalSource as CapturedItem;
			if( item != null )
			{
				// The frame is hidden before this window's handle is passed to StopOrFinalizeItem.
				IntPtr hWnd = (new WindowInteropHelper(this)).Handle;
				_frame.IsVisible = false;
				_sticker.ItemSaver.StopOrFinalizeItem(item, hWnd);
			}
		}

		private void UpdateVisibility( bool isVisible )
		{
			try
			{
				if (isVisible)
				{   //setting Visibility property crashes random when does save and fast open window. Maybe need more accurate synchronization between UI and server threads
					this.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					this.Visibility = System.Windows.Visibility.Hidden;
				}
			}
			catch( InvalidOperationException ) { }

			// The frame is told the new state even if setting the window's Visibility threw.
			_frame.IsVisible = isVisible;
		}

		private void CreateAutoHideTimer()
		{
			autoHideTimer = new DispatcherTimer();
			autoHideTimer.Interval = TimeSpan.FromSeconds(1);
			autoHideTimer.Tick += new EventHandler(autoHideTimer_Tick);
		}

		private void StartAutoHideTimer()
		{
			if( !_sticker.HasAutoHide )
				return;

			// Each time the sticker becomes visible, the countdown restarts from the full value,
			// even if the timer is already running.
			autoHideTimeCur = AUTO_HIDE_TIME;
			if (!autoHideTimer.IsEnabled)
			{
				autoHideTimer.Start();
			}
		}

		private void StopAutoHideTimer()
		{
			if( !_sticker.HasAutoHide )
				return;

			if( autoHideTimer.IsEnabled )
			{
				autoHideTimer.Stop();
				// IsAutoHidden is set only when the timer was running, so a second stop changes
				// nothing.
				_sticker.IsAutoHidden = true;
			}
		}

		private void autoHideTimer_Tick(object sender, EventArgs e)
		{
			if( isMouseOver )
				return;

			// Starting from 4, the count reaches 0 on the fourth tick without the mouse over the
			// window. Ticks with the mouse over it return early, which pauses the countdown.
			if (--autoHideTimeCur > 0)
				return;

			StopAutoHideTimer();
		}

		private void Window_MouseEnter(object sender, MouseEventArgs e)
		{
			isMouseOver = true;
		}

		private void Window_MouseLeave(object sender, MouseEventArgs e)
		{
			isMouseOver = false;
		}

	}
}
