/*
 * Hosts a web page in a WPF window with close and license buttons, and can close itself after a
 * countdown that the close button shows. SetDialogTiming has to be called before the window loads,
 * since the Loaded handler reads the mode and duration once. In type_from_now the countdown starts
 * at load, and activity with the mouse over the window pauses it. In type_from_last_activity the
 * countdown waits for the first activity and then stops listening. In type_from_last_inactivity it
 * starts after a 3-second delay and restarts on each activity. Closing kills both DispatcherTimers
 * and ends activity notification.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Dialog_API;

using GUIUtils = BelsaTra.Utils.GUIUtils;
using UIDispatcher = BelsaTra.Utils.UIDispatcher;
using ManagedInterfaces;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for GenericDialogAPIWnd.xaml
    /// </summary>
    public partial class GenericDialogAPIWnd : BelsaTra.RSControls.WPFWindow, IGenericDialogAPIWnd
    {
        /// <summary>
        /// Base text for the countdown suffix.
        /// </summary>
        private string closeButtonMaionText = null;
        private object sizeData;
        private object positionData;
        private bool isFrameless;
        private ILicenseManager licenseManager = null;

        /// <summary>
        /// Seconds left, reloaded from maxFadeoutSeconds on each restart and lowered by one per
        /// unpaused tick.
        /// </summary>
        private int currentFadeoutSeconds = -1;
        /// <summary>
        /// SetDialogTiming fills this with whole seconds from a millisecond duration, so under 1000
        /// ms gives 0, which Loaded also treats as disabled.
        /// </summary>
        private int maxFadeoutSeconds = -1; //-1 means: disabled
        private eDialogTimingStay_Type fadeoutType = eDialogTimingStay_Type.type_undefined;

        private System.Windows.Threading.DispatcherTimer timer = null;

        /// <summary>
        /// Number of upcoming one-second ticks that skip the decrement; activity in type_from_now
        /// sets it to 2.
        /// </summary>
        private int countDownPaused = 0;

        private System.Windows.Threading.DispatcherTimer delayTimer = null;

        public GenericDialogAPIWnd(object sizeData, object positionData, bool isFrameless)
        {
            this.sizeData = sizeData;
            this.positionData = positionData;
            this.isFrameless = isFrameless;
            InitializeComponent();
            Loaded += GenericDialogAPIWnd_Loaded;
            Closing += GenericDialogAPIWnd_Closing;

            // The constructor captures the XAML button content as the base countdown text;
            // non-string content leaves it null.
            closeButtonMaionText = btnClose.Content as string;


            // A close request from the page, such as an action link, closes this window.
            webBrowser.CloseRequested += WebBrowser_CloseRequested;

            if (TormeraInfo.Instance.IsDvdNextVersion) {
                Title = string.Format(GUIUtils.GetStringResource("GenericDialogAPIWnd_Title_DVDNext"), MainWndStatus.Instance.AppNameForGui);
            }
            else if (TormeraInfo.Instance.IsPelmerelTVRecorder) {
                Title = Title.Replace("Tormera", TormeraInfo.Instance.AppName4GUI);
            }

        }
        private void WebBrowser_CloseRequested(object sender, RoutedEventArgs e)
        {
            Close();   
        }
        private void GenericDialogAPIWnd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stopping both timers here keeps a pending tick from calling Close or restarting the
            // countdown on a window already closing.
            KillTimer();
            KillInactivitySetupDelayTimer();
            // stop registering clicks
            Dialog_API.DialogAPI.Instance.StopNotifyingAfterActivity();
        }

        private void GenericDialogAPIWnd_Loaded(object sender, RoutedEventArgs e)
        {
            // Positioning happens at load, using the size, position and frameless values kept from
            // the constructor.
            Dialog_API.DialogAPI.Instance.DoProprietaryWindowPositioning(this, sizeData, positionData, isFrameless);
            // The countdown is set up only for a positive duration and a recognised mode;
            // type_undefined falls through with nothing started.
            if (maxFadeoutSeconds > 0) {
                switch (fadeoutType) {
                    case eDialogTimingStay_Type.type_from_now:
                        StartCountdownTimer();

                        // we still have to listen for user activity when the user drives his mouse over this window
                        Dialog_API.DialogAPI.Instance.NotifyAfterActivity(new Action(ActionAfterActivity), false);

                        break;
                    case eDialogTimingStay_Type.type_from_last_activity:

                        // No countdown yet; ActionAfterActivity starts it on the first reported
                        // activity.
                        Dialog_API.DialogAPI.Instance.NotifyAfterActivity(new Action(ActionAfterActivity), false);

                        break;
                    case eDialogTimingStay_Type.type_from_last_inactivity:

                        StartInactivitySetupDelayTimer();

                        break;
                }

            }
            // Queued on the dispatcher rather than set inline, so Topmost is cleared after the
            // current load handling finishes.
            UIDispatcher.BeginInvoke(new Action(() => { Topmost = false; }));
        }

        /// <summary>
        /// DialogAPI calls this back on user activity after NotifyAfterActivity registers it; what
        /// it does depends on the fadeout mode.
        /// </summary>
        private void ActionAfterActivity()
        {
          
            switch (fadeoutType) {
                case eDialogTimingStay_Type.type_from_last_activity:
                    StartCountdownTimer();
                    // Stopping notification here means later activity can't restart the countdown
                    // started by the first one.
                    Dialog_API.DialogAPI.Instance.StopNotifyingAfterActivity();       // just wait after the last

                    break;
                case eDialogTimingStay_Type.type_from_last_inactivity:
                    // Each activity resets the count to the full value. With 10 seconds and
                    // activity at 4 left, the window closes 10 seconds after that activity.
                    StartCountdownTimer();//.. just restart set_last_inactivity timer
                    break;
                case eDialogTimingStay_Type.type_from_now: //..type_from_now needs to just pause its countdown timer until there is no more activity ocurring
                    // Activity only pauses the count while the mouse is over this window; the two
                    // skipped ticks run out unless more activity renews them.
                    if (GUIUtils.IsMouseOverWindow(this))
                        countDownPaused = 2;

                    break;
            }
        }
        
        private void StartInactivitySetupDelayTimer()
        {
            // Both timers are cleared first, so a restart never leaves an older timer ticking.
            KillInactivitySetupDelayTimer();
            KillTimer();

            delayTimer = new System.Windows.Threading.DispatcherTimer();
            delayTimer.Interval = new TimeSpan(0, 0, 3); // re-set the fadeout-seconds if the user doesn't act within this time
            delayTimer.Tick += delayTimer_Tick;
            delayTimer.Start();
        }

        private void KillInactivitySetupDelayTimer()
        {
            if (delayTimer != null) {
                delayTimer.Tick -= delayTimer_Tick;
                delayTimer.Stop();
                delayTimer = null;
            }
        }

        void delayTimer_Tick(object sender, EventArgs e)
        {
            // The delay timer is one-shot: its first tick removes it, then activity listening and
            // the countdown begin.
            KillInactivitySetupDelayTimer();
            Dialog_API.DialogAPI.Instance.NotifyAfterActivity(new Action(ActionAfterActivity), false);
            StartCountdownTimer();
        }

        private void StartCountdownTimer()
        {
            KillTimer();
            // Each start clears any pause and reloads the full duration.
            countDownPaused = 0;
            currentFadeoutSeconds = maxFadeoutSeconds;

            // A duration of zero or less closes the window at once instead of starting a timer.
            if (currentFadeoutSeconds <= 0) {
                Close();
                return;
            }

            timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += timer_Tick;
            timer.Start();
        }

        private void KillTimer()
        {
            if (timer != null) {
                timer.Tick -= timer_Tick;
                timer.Stop();
                timer = null;
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            if (countDownPaused > 0) {
                countDownPaused--; // these are used when the user mouse-activities happen often
            }
            else {
                // The button text changes only after a decrement. With 3 seconds the base text
                // shows first, then "(2)", "(1)", "(0)", and the window closes on that last tick.
                currentFadeoutSeconds--;
                UpdateCloseButton();
                if (currentFadeoutSeconds <= 0) {
                    KillTimer();
                    Close();
                }
            }
        }
        private void UpdateCloseButton()
        {
            // The base text comes from the XAML content at construction, or from SetCloseButtonText. If that content is not a
            // string, no countdown is shown.
            if (closeButtonMaionText == null) return;

            string text = closeButtonMaionText + " (" + this.currentFadeoutSeconds + ")";
            btnClose.Content = text;
        }

        private void btnEnterLicense_Click(object sender, RoutedEventArgs e)
        {
            // The window closes before the license dialog opens; without a license manager the
            // button only closes.
            this.Close();

            if (licenseManager != null)
                licenseManager.openEditLicenseDlg(null);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region IGenericDialogAPIWnd Members

        public void SetCaption(string title)
        {
            this.Title = title;
        }

        /// <summary>
        /// Updating the base text too makes later countdown ticks append to the new label.
        /// </summary>
        public void SetCloseButtonText(string value)
        {
            this.btnClose.Content = value;
            closeButtonMaionText = value;
        }

        public void SetLicenseButtonText(string value)
        {
            this.btnEnterLicense.Content = value;
        }

        public Window GetTheWindow()
        {
            return this;
        }

        public IGenericDialogAPIWnd GetInterface()
        {
            return this;
        }

        public void SetLicenseManager(ILicenseManager licenseManager)
        {
            this.licenseManager = licenseManager;
        }

        public void SetChildVisibilities(Visibility visClose, Visibility visLicense)
        {
            this.btnClose.Visibility = visClose;
            this.btnEnterLicense.Visibility = visLicense;

            // The whole command area collapses only when neither button is Visible; Hidden and
            // Collapsed both count as not visible.
            if (visLicense != Visibility.Visible && visClose != Visibility.Visible)
                this.commandArea.Visibility = Visibility.Collapsed;
        }

        public void SetWebBrowserURL(string url)
        {
            this.webBrowser.Address = url;
        }

        public void SetDialogTiming(object dialogTimingObj)
        {
            // An object of any other type is ignored, keeping the previous mode and duration.
            DialogTimingStay dt = dialogTimingObj as DialogTimingStay;
            if (dt != null) {
                this.fadeoutType = (eDialogTimingStay_Type)dt.type;
                // Integer division drops the remainder, so 2500 ms becomes 2 seconds.
                this.maxFadeoutSeconds = dt.duration / 1000;
            }
        }

        #endregion
    }
}
