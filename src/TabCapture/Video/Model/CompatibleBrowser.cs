/*
 * Wraps one capture browser description for data binding. Fixed capabilities such as installation,
 * protection and sandbox support are read straight from the wrapped Capture.SiteHintBrowser on
 * every access. The IsRunningWith properties ask the browser for its current running parameters
 * each time they are read. Because no value is cached, bindings refresh only when NotifyStates
 * raises change notifications, so callers run it after launching or whenever browser state may
 * have changed. Start launches the browser either with a fixed recording-ready parameter set or
 * with parameters the caller supplies.
 */
using System.Windows;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Video.Model
{
    public class CompatibleBrowser : BindableObject
    {
        public CompatibleBrowser(Capture.SiteHintBrowser browser)
        {
            Browser = browser;
        }

        /// <summary>
        /// Set once by the constructor, and every other member reads from it, so it must not be
        /// null.
        /// </summary>
        public Capture.SiteHintBrowser Browser { get; private set; }

        public string Id => Browser.Id;

        public string Name => Browser.Name;

        public bool IsInstalled => Browser.IsInstalled;

        public bool IsProtected => Browser.IsProtected;

        public bool IsDefault => Browser.IsDefault;

        public bool IsInternal => Browser.IsInternal;

        /// <summary>
        /// Calls the browser on every read, so the value reflects the process state at the moment
        /// of reading, not at construction.
        /// </summary>
        public bool IsRunning => Browser.IsRunning();

        public bool IsSandboxable => Browser.IsSandboxable;

        public bool IsHighSpeedVideoRecordingSupported => Browser.IsHighSpeedVideoRecordingSupported;

        public bool IsAdvancedSplittingSupported => Browser.IsAdvancedSplittingSupported;

        public bool IsVideoRecordable => Browser.IsVideoRecordable;

        public bool IsAbleSubtitleCapture => Browser.IsAbleSubtitleCapture;

        public bool IsSubtitleCaptureRequireWorkaround => Browser.DoesSubtitleCaptureRequireWorkaround;

        public bool IsAbleForceFullHD => Browser.IsAbleForceFullHD;

        public string AddonNameForFullHD => Browser.AddonNameForFullHD;

        public string AddonUrlForFullHD => Browser.AddonUrlForFullHD;

        /// <summary>
        /// False both when the browser reports no speed list and when that list is empty.
        /// </summary>
        public bool SupportsRecordingSpeeds => Browser.RecordingSpeeds != null && Browser.RecordingSpeeds.Count > 0;

        public bool IsRunningWithForcedFullHD => IsRunningForceFullHD();

        public bool IsRunningWithVideoRecordable => IsRunningVideoRecordable();

        public bool IsRunningWithNoSandbox => IsRunningNoSandbox();

        public bool IsRunningWithHighSpeedVideoRecordingSupported => IsRunningHighSpeedVideoRecordingSupported();

        public bool IsRunningWithAdvancedSplitting => IsRunningAdvancedSplitting();

        public bool IsRunningWithSubtitlesWorkaroundApplied => IsRunningSubtitlesWorkaroundApplied();

        /// <summary>
        /// Written inline but follows the same rule as the private helpers below: it is false when
        /// the browser is not running or reports no parameters.
        /// </summary>
        public bool IsRunningWithEnabledSurroundSound => Browser.IsRunning(out Capture.RunningParams runningParams) && runningParams != null && runningParams.EnableSurroundSound;

        /// <summary>
        /// Each of these helpers follows one rule: a browser that is not running, or that runs
        /// without reported parameters, counts as lacking the option. Only a running browser whose
        /// parameters have the flag set yields true.
        /// </summary>
        private bool IsRunningNoSandbox()
        {
            Capture.RunningParams tryoutFoxParams = null;
            if (!Browser.IsRunning(out tryoutFoxParams))
            {
                return false;
            }
            return tryoutFoxParams != null && tryoutFoxParams.NoSandbox;
        }

        private bool IsRunningHighSpeedVideoRecordingSupported()
        {
            Capture.RunningParams tryoutFoxParams = null;
            if (!Browser.IsRunning(out tryoutFoxParams))
            {
                return false;
            }
            return tryoutFoxParams != null && tryoutFoxParams.IsPreparedForHighSpeedVideoRecording;
        }

        private bool IsRunningAdvancedSplitting()
        {
            Capture.RunningParams tryoutFoxParams = null;
            if (!Browser.IsRunning(out tryoutFoxParams))
            {
                return false;
            }
            return tryoutFoxParams != null && tryoutFoxParams.IsAdvancedSplittingAvailable;
        }

        private bool IsRunningVideoRecordable()
        {
            Capture.RunningParams tryoutFoxParams = null;
            if (!Browser.IsRunning(out tryoutFoxParams))
            {
                return false;
            }
            return tryoutFoxParams != null && tryoutFoxParams.IsPreparedForVideoRecording;
        }

        private bool IsRunningForceFullHD()
        {
            Capture.RunningParams tryoutFoxParams = null;
            if (!Browser.IsRunning(out tryoutFoxParams))
            {
                return false;
            }
            return tryoutFoxParams != null && tryoutFoxParams.ForceFullHD;
        }

        private bool IsRunningSubtitlesWorkaroundApplied()
        {
            Capture.RunningParams tryoutFoxParams = null;
            if (!Browser.IsRunning(out tryoutFoxParams))
            {
                return false;
            }
            return tryoutFoxParams != null && tryoutFoxParams.SubtitlesWorkaroundApplied;
        }

        /// <summary>
        /// Launches with a fixed profile for ordinary video recording. The sandbox is off, the
        /// browser is prepared for video recording and opens windowed, and Full HD forcing,
        /// high-speed recording, the subtitles workaround and advanced splitting are all off. For
        /// example, Start(url, false, true) opens url maximized with Restart false.
        /// </summary>
        public bool Start(string url, bool restart, bool maximized)
        {
            Capture.LaunchParams param = new Capture.LaunchParams();
            param.Url = url;
            param.NoSandbox = true;
            param.ForceFullHD = false;
            param.Restart = restart;
            param.FullScreen = false;
            param.Maximized = maximized;
            param.PrepareForVideoRecording = true;
            param.PrepareForHighSpeedVideoRecording = false;
            param.ApplySubtitlesWorkaround = false;
            param.PrepareForAdvancedSplitting = false;
            return Start(param);
        }

        /// <summary>
        /// Returns whatever the browser's Launch reports. Bound running-state properties do not
        /// refresh on their own afterwards, so NotifyStates must be called.
        /// </summary>
        public bool Start(Capture.LaunchParams param)
        {
            return Browser.Launch(param);
        }

        /// <summary>
        /// Raises change notifications by property name, so each string must match a property name
        /// exactly. A property missing from this list stops updating in the view.
        /// </summary>
        public void NotifyStates()
        {
            Notify("IsInstalled");
            Notify("IsProtected");
            Notify("IsDefault");
            Notify("IsRunning");
            Notify("IsSandboxable");
            Notify("IsVideoRecordable");
            Notify("IsSubtitleCaptureRequireWorkaround");
            Notify("IsRunningWithNoSandbox");
            Notify("IsRunningWithForcedFullHD");
            Notify("IsRunningWithAdvancedSplitting");
            Notify("IsRunningWithVideoRecordable");
            Notify("IsRunningWithHighSpeedVideoRecordingSupported");
            Notify("IsRunningWithSubtitlesWorkaroundApplied");
        }
    }
}
