/*
 * Shows a splash image on its own STA thread with a private dispatcher, driven through static
 * methods. SplashCreate starts that thread once, and ThreadRun builds the single window, sizes it
 * to the image and runs the dispatcher until the window closes. A shared state guarded by
 * splashStateLocker takes the values none, creating, shown and closed. Text set before the window
 * is shown is cached and applied on Loaded, while later text is marshalled to the splash thread.
 * SplashDestroy waits for that thread's dispatcher and then closes the window on it, which ends
 * the dispatcher loop.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for RSSplashScreen.xaml
    /// </summary>
    public partial class RSSplashScreen : Window
    {
        /// <summary>
        /// Message id that CloseStarterApp posts. It stays zero until a caller assigns it, and it
        /// is read on the splash thread when the posted action runs.
        /// </summary>
        static public uint idMessageToBroadcast = 0;

        /// <summary>
        /// Lifecycle of the one splash window. Only SplashCreate leaves stateNone and only
        /// RSSplashScreen_Loaded sets stateShown. SplashDestroy sets stateClosed from any state, so
        /// a closed splash is never created again.
        /// </summary>
        enum eSplashState
        {
            stateNone,
            stateCreating,
            stateShown,
            stateClosed,
        }
        static private eSplashState splashState = eSplashState.stateNone;
        /// <summary>
        /// Guards splashState and the cached texts, which are read and written from both the
        /// caller's thread and the splash thread.
        /// </summary>
        static private Object splashStateLocker = new object();
        /// <summary>
        /// The single window instance. It is created on the splash thread in ThreadRun and cleared
        /// by the close action queued in SplashDestroy.
        /// </summary>
        static private RSSplashScreen me = null;
        static private Thread splashThread = null;
        /// <summary>
        /// Set by SplashCreate before the thread starts, and read once by ThreadRun.
        /// </summary>
        static private string g_splashImagePath = null;
        /// <summary>
        /// Texts received before the window reached stateShown; RSSplashScreen_Loaded copies them
        /// into the two text lines.
        /// </summary>
        static private string strLastSplashText = null;
        static private string strLastSplashSubText = null;
        /// <summary>
        /// When false, the window is built and its dispatcher runs, but Show is never called, so
        /// Loaded does not run and the state stays at stateCreating.
        /// </summary>
        static private bool _showSplashScreen = true;

        /// <summary>
        /// Image pixel size set by ThreadRun. It stays 0 when the image fails to load, which gives
        /// a zero-size window in RSSplashScreen_Loaded.
        /// </summary>
        public Double imSizeX = 0.0;
        public Double imSizeY = 0.0;

        private RSSplashScreen()
        {
            Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: init started.");
            InitializeComponent();

            SizeChanged += new SizeChangedEventHandler(Splash_SizeChanged);

            Loaded += new RoutedEventHandler(RSSplashScreen_Loaded);
            Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: init ended.");
        }

        /// <summary>
        /// Runs on the splash thread once the window is shown. iStepCounter records how far it got,
        /// so the error log names the failing step; any exception is logged and swallowed, so the
        /// splash thread keeps running.
        /// </summary>
        void RSSplashScreen_Loaded(object sender, RoutedEventArgs e)
        {
            int iStepCounter = 0;
            try
            {
                Double scaleCellsX = 1.0;
                Double scaleCellsY = 1.0;

                System.Windows.Media.Matrix tran = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
                iStepCounter++;
                // With the XP-style option the grid is scaled down by the device transform so the
                // image keeps its pixel size. For example, at 144 DPI M11 is 1.5, giving a scale
                // of about 0.667: a 600-pixel-wide image becomes a 400-unit window, which renders
                // as 600 pixels. Without the option the same window is 600 units, or 900 pixels.
                if (GUIUtils.useWinXpStyleScaling)
                {
                    scaleCellsX = 1.0 / tran.M11;
                    scaleCellsY = 1.0 / tran.M22;
                }
                splashGrid.LayoutTransform = new ScaleTransform(scaleCellsX, scaleCellsY);

                iStepCounter++;
                Double setWidth = imSizeX * scaleCellsX;
                Double setHeight = imSizeY * scaleCellsY;
                // Min, max and actual sizes are set alike, so the window is fixed at the image
                // size.
                me.MinWidth = setWidth;
                me.MaxWidth = setWidth;
                me.Width = setWidth;
                me.MinHeight = setHeight;
                me.MaxHeight = setHeight;
                me.Height = setHeight;

                // The state switch and the read of the cached texts happen under one lock. A
                // SplashText call therefore either lands in the cache before this read, or sees
                // stateShown and is dispatched afterwards.
                lock (splashStateLocker)
                {
                    splashState = eSplashState.stateShown;
                    iStepCounter++;
                    if (null != strLastSplashText) TextLine1.Text = strLastSplashText;
                    iStepCounter++;
                    if (null != strLastSplashSubText) TextLine2.Text = strLastSplashSubText;
                }

                Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: Media opened.");

                iStepCounter++;
                // Posts the broadcast message once the splash has been shown.
                CloseStarterApp();
                iStepCounter++;

            }
            catch (System.Exception exc)
            {
                Logger.Instance().WriteLog(LogLevels.logError, "Error in RSSplashScreen_Loaded (place: " + iStepCounter + "): " + exc.Message);
                Logger.Instance().WriteLog(LogLevels.logError, "Stack RSSplashScreen_Loaded: " + exc.StackTrace);
            }
        }

        /// <summary>
        /// Keeps the window centred in the work area whenever its size changes, unless the splash
        /// is already closed.
        /// </summary>
        void Splash_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            bool exit = false;
            lock (splashStateLocker)
            {
                if (splashState == eSplashState.stateClosed)
                    exit = true;
            }

            if (exit)
                return;

            Double actualWidth = 0.0, actualHeight = 0.0;
            try
            {
                actualWidth = this.ActualWidth;
                // Example: a work area 1920 wide starting at 0 and an 800-wide window give Left =
                // floor((1920 - 1 - 800) / 2) = 559. A NaN or non-positive size leaves the
                // position as it is.
                if (!Double.IsNaN(actualWidth) && actualWidth > 0)
                    Left = Math.Floor(SystemParameters.WorkArea.Left + (SystemParameters.WorkArea.Width - 1 - actualWidth) / 2);

                actualHeight = this.ActualHeight;
                if (!Double.IsNaN(actualHeight) && actualHeight > 0)
                    Top = Math.Floor(SystemParameters.WorkArea.Top + (SystemParameters.WorkArea.Height - 1 - actualHeight) / 2);
            }
            catch (System.Exception exc)
            {
                Logger.Instance().WriteLog(LogLevels.logError, "Error in Splash_SizeChanged: " + exc.Message);
                Logger.Instance().WriteLog(LogLevels.logError, "Stack Splash_SizeChanged: " + exc.StackTrace);
                Logger.Instance().WriteLog(LogLevels.logError, "Error in Splash_SizeChanged (p2). ActualWidth = " + actualWidth + "ActualHeight = " + actualHeight);
                Logger.Instance().WriteLog(LogLevels.logError, "Error in Splash_SizeChanged (p3). this = " + this);
            }
        }

        /// <summary>
        /// Key and mouse presses are marked handled, so the splash swallows them.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Body of the splash thread. The window must be created here, because a WPF window belongs
        /// to the thread that creates it and only that thread's dispatcher may touch it.
        /// </summary>
        private static void ThreadRun()
        {
            me = new RSSplashScreen();

            BitmapImage bm = ImageUtils.GetImageFromFile(g_splashImagePath, true); // load image resource
            // When loading fails, only an error is logged. The window still opens, with imSizeX
            // and imSizeY at zero.
            if (null == bm)
                Logger.Instance().WriteLog(LogLevels.logError, "RSSplashScreen: IMAGE NOT LOADED!");
            else
            {
                me.splashGrid.Background = new ImageBrush(bm);

                me.imSizeX = bm.PixelWidth;
                me.imSizeY = bm.PixelHeight;
            }
            if (_showSplashScreen)
                me.Show();

            Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: show called.");

            // Closing the window shuts down this thread's dispatcher, which makes Dispatcher.Run
            // return and lets the thread end.
            me.Closed += (sender1, e1) => me.Dispatcher.InvokeShutdown();
            System.Windows.Threading.Dispatcher.Run();
        }

        /// <summary>
        /// Starts the splash thread only if no splash has existed yet; later calls, including those
        /// after SplashDestroy, just log. The show flag is stored on every call, even when no
        /// thread is started.
        /// </summary>
        static public void SplashCreate(string imagePath, bool showSplashScreen)
        {
            _showSplashScreen = showSplashScreen;
            Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: SplashCreate started.");
            using (new BelsaTra.BaseServices.DebugUtils.ScopedTraceNET("RSSplashScreen.SplashCreate"))
            {
                bool doCreate = false;
                lock (splashStateLocker)
                {
                    if (splashState == eSplashState.stateNone)
                    {
                        doCreate = true;
                        splashState = eSplashState.stateCreating;
                    }
                }
                if (doCreate)
                {
                    g_splashImagePath = imagePath;
                    // WPF windows need an STA thread. Marking the thread as background keeps a
                    // splash that is still running from holding the process open.
                    splashThread = new Thread(new ThreadStart(ThreadRun));
                    splashThread.SetApartmentState(ApartmentState.STA);
                    splashThread.IsBackground = true;
                    splashThread.Start();
                    Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: SplashCreate ended.");
                }
                else
                    Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: SplashCreate do nothing. End.");
            }
        }

        /// <summary>
        /// Returns true when a splash was started and not yet closed, after queuing its close, and
        /// false otherwise. The state becomes stateClosed either way, so later SplashText and
        /// SplashSubText calls only cache their text.
        /// </summary>
        static public bool SplashDestroy()
        {
            Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: SplashDestroy started.");
            bool retval = false;

            bool doDestroy = false;
            lock (splashStateLocker)
            {
                if (splashState != eSplashState.stateNone && splashState != eSplashState.stateClosed)
                    doDestroy = true;
                splashState = eSplashState.stateClosed;
            }

            if (doDestroy)
            {
                // The splash thread may not have created its dispatcher yet, so this polls every
                // 10 ms until the dispatcher exists or the thread has ended.
                Dispatcher myDispacther = Dispatcher.FromThread(splashThread);
                while (null == myDispacther && splashThread.IsAlive)
                {
                    Thread.Sleep(10);
                    myDispacther = Dispatcher.FromThread(splashThread);
                }
                if (null != myDispacther)
                myDispacther.BeginInvoke(new Action(delegate ()
                {
                    me.Hide();
                    me.CloseStarterApp();
                    me.Close();
                    me = null;
                }), DispatcherPriority.Send, new object[] { });
                splashThread = null;
                Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: SplashDestroy ended.");
                retval = true;
            }
            else
            {
                Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: SplashDestroy do nothing. End.");
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Can be called from any thread. While the splash is shown, the text is sent to the window
        /// through the splash thread's dispatcher. Before that it is cached for
        /// RSSplashScreen_Loaded; after closing it is cached and never shown.
        /// </summary>
        static public void SplashText(string txt)
        {
            lock (splashStateLocker)
            {
                if (splashState == eSplashState.stateShown)
                {
                    Dispatcher myDispacther = Dispatcher.FromThread(splashThread);
                    myDispacther.BeginInvoke(new Action(delegate ()
                    {
                        me.TextLine1.Text = txt;
                    }), DispatcherPriority.Normal, new object[] { });
                }
                else
                {
                    strLastSplashText = txt;
                }
            }
        }

        /// <summary>
        /// Same pattern as SplashText, for the second text line, with strLastSplashSubText as the
        /// cache.
        /// </summary>
        static public void SplashSubText(string txt)
        {
            lock (splashStateLocker)
            {
                if (splashState == eSplashState.stateShown)
                {
                    Dispatcher myDispacther = Dispatcher.FromThread(splashThread);
                    myDispacther.BeginInvoke(new Action(delegate ()
                    {
                        me.TextLine2.Text = txt;
                    }), DispatcherPriority.Normal, new object[] { });
                }
                else
                {
                    strLastSplashSubText = txt;
                }
            }
        }

        /// <summary>
        /// Queues, at Background priority, a post of idMessageToBroadcast with zero parameters
        /// through User32.PostMessage. It is called from Loaded and again from the close queued in
        /// SplashDestroy, so the message can be posted twice.
        /// </summary>
        private void CloseStarterApp()
        {
            Action a = new Action(delegate ()
            {
                Logger.Instance().WriteLog(LogLevels.logMiddle, "RSSplashScreen: Closing starter app.");
                BelsaTra.Utils.User32.PostMessage(new System.Runtime.InteropServices.HandleRef(null, (System.IntPtr)0xFFFF), RSSplashScreen.idMessageToBroadcast, System.IntPtr.Zero, System.IntPtr.Zero);
            });
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, a);
        }
    }
}
