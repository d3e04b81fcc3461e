/*
 * Hosts a WebView2 browser inside a WPF dialog to check, by injected script, whether the user is
 * logged in to a site and, optionally, whether a video is available there. The static entry points
 * take a process-wide semaphore, show the dialog off-screen, and run IsLoggedIn or
 * IsVideoAvailable. Those create a browser, poll the shared flags browserCreated, urlNavigated and
 * error that the event handlers set, then run a script that reports back through a COM host
 * object. If the silent login check fails, the dialog is moved on-screen and shown modally so the
 * user can log in, and its DialogResult becomes the login answer. DestroyBrowser has to run
 * between two checks on one dialog, because it clears the shared flags and removes the old browser
 * from the grid.
 */
using System;
using System.Diagnostics;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Runtime.InteropServices;
using Microsoft.Web.WebView2.Core;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo;

public partial class CheckLoginDialog : WPFDialog
{
    /// <summary>
    /// Only the second constructor sets checkVideoScript; with the login-only constructor it keeps
    /// this empty default.
    /// </summary>
    private readonly string url = string.Empty;
    private readonly string checkLoginScript = string.Empty;
    private readonly string checkVideoScript = string.Empty;
    /// <summary>
    /// Optional caller token; the polling loops test it and return false instead of throwing,
    /// unlike the internal timeout token.
    /// </summary>
    private readonly CancellationToken? callerToken;
    /// <summary>
    /// Reassigned by IsLoggedIn and IsVideoAvailable for each check; the polling loops throw
    /// OperationCanceledException from it once the timeout passes.
    /// </summary>
    private CancellationToken cancellationToken;
    /// <summary>
    /// Applied once through CancelAfter, so a single budget covers browser creation, navigation and
    /// the script wait together.
    /// </summary>
    private const int CancelTimeout = 10000;
    
    /// <summary>
    /// These three flags are written by the browser event handlers and polled by the Get* methods;
    /// DestroyBrowser resets all of them to false.
    /// </summary>
    private bool error;
    private bool browserCreated;
    private bool urlNavigated;
    
    private InformationWebBrowser informationWebBrowser;
    /// <summary>
    /// Static with a count of one, so only one check runs at a time across all dialogs; each static
    /// entry point releases it in its finally block.
    /// </summary>
    private static readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
    
    public CheckLoginDialog(string url, string checkLoginScript, CancellationToken? callerToken)
    {
        InitializeComponent();
        
        this.url = url;
        this.checkLoginScript = checkLoginScript;
        this.callerToken = callerToken;
    }
    
    public CheckLoginDialog(string url, string checkLoginScript, string checkVideoScript, CancellationToken? callerToken)
    {
        InitializeComponent();
        
        this.url = url;
        this.checkLoginScript = checkLoginScript;
        this.checkVideoScript = checkVideoScript;
        this.callerToken = callerToken;
    }

    /// <summary>
    /// Runs once because it unsubscribes itself first; it then sets browserCreated on success or
    /// error otherwise, and either flag ends the creation wait loop in GetLoginStatus or
    /// GetVideoStatus.
    /// </summary>
    private void OnBrowserInitializationCompleted(object sender, EventArgs e)
    {
        informationWebBrowser.InitializationCompleted -= OnBrowserInitializationCompleted;

        if (informationWebBrowser.InitializationState == WebBrowserInitializationState.Completed)
        {
            browserCreated = true;
        }
        else
        {
            Logger.Instance().WriteLog(LogLevels.Error, "GetLoginStatus: failed to initialize CoreWebView2");
            
            error = true;
        }
    }
    
    /// <summary>
    /// Navigation handler used only by the login check. A successful navigation to about:blank is
    /// ignored so the loop keeps waiting for the real page; a failed one is only logged, leaving
    /// urlNavigated false, so the wait then ends through the timeout or the caller token.
    /// </summary>
    private void OnBrowserNavigationCompleted(CoreWebView2NavigationCompletedEventArgs e)
    {
        if (e.IsSuccess)
        { 
            string url = informationWebBrowser.GetCurrentUrl();
            
            Trace.WriteLine("NavigationCompleted: " + url);

            if (!url.Contains("about:blank"))
            {
                // Detaching the handlers here keeps later navigations inside the page from running
                // this handler again.
                informationWebBrowser.SetNavigationHandlers(null, null);
               
                urlNavigated = true;
            }
        }
        else
        {
            Logger.Instance().WriteLog(LogLevels.Error, $"GetLoginStatus: failed to navigate to '{this.url}': {e.WebErrorStatus}");
            Trace.WriteLine("NavigationCompleted failed ");
        }
    }
    
    /// <summary>
    /// Unhooks every handler before closing so no event reaches a browser being torn down, then
    /// drops it from the grid and clears the flags. With no browser it only resets the flags, so a
    /// second call does nothing more.
    /// </summary>
    private async Task DestroyBrowser()
    {
        if (informationWebBrowser != null)
        {
            informationWebBrowser.SetNavigationHandlers(null, null);
            informationWebBrowser.SetSourceChangedHandler(null);
            informationWebBrowser.InitializationCompleted -= OnBrowserInitializationCompleted;

            await informationWebBrowser.CloseBrowser(false);
            
            mainGrid.Children.Remove(informationWebBrowser);

            informationWebBrowser = null;
        }
        
        this.browserCreated = false;
        this.urlNavigated = false;
        this.error = false;
    }

    /// <summary>
    /// Any exception, the timeout included, becomes false, so callers cannot tell a failed check
    /// from a logged-out result.
    /// </summary>
    public async Task<bool> IsLoggedIn()
    {
        using (var cancellationTokenSource = new CancellationTokenSource())
        {
            // Get the cancellation token, the authentication from the site shouldn't take more than 10 seconds
            cancellationToken = cancellationTokenSource.Token;
            
            cancellationTokenSource.CancelAfter(CancelTimeout);

            try
            {
                return await GetLoginStatus();
            }
            catch (OperationCanceledException)
            {
                Logger.Instance().WriteLog(LogLevels.Warning, "GetLoginStatus: canceled by caller.");
                
                return false;
            }
            catch (Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.Warning, "GetLoginStatus: " + ex.Message + ".");
                
                return false;
            }
        }
    }
    
    /// <summary>
    /// Creates the browser, waits for it, navigates, then runs checkLoginScript with the
    /// loginEventsBinding host object registered. The script is expected to call CheckResult, and
    /// the method returns LoggedIn once GotResult turns true.
    /// </summary>
    private async Task<bool> GetLoginStatus()
    {
        var loginEvents = new WebView2LoginEventsBindings();

        informationWebBrowser = new InformationWebBrowser
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch
        };

        informationWebBrowser.InitializationCompleted += OnBrowserInitializationCompleted;
        
        // The wait below depends on InitializationCompleted firing for this browser after it is
        // added to the dialog's grid.
        mainGrid.Children.Add(informationWebBrowser);
       
        // Wait until the browser is created
        while (!browserCreated && !error)
        {
            cancellationToken.ThrowIfCancellationRequested();
            
            if (callerToken != null && callerToken.Value.IsCancellationRequested)
                return false;
            
            await Task.Delay(10);
        }

        if (error)
        {
            return false;
        }

        await Task.Delay(100);
        
        informationWebBrowser.SetMuted(true);
        // OnBrowserNavigationCompleted sets urlNavigated, which releases the next wait loop.
        informationWebBrowser.SetNavigationHandlers(null, OnBrowserNavigationCompleted);
        
        Logger.Instance().WriteLog(LogLevels.Info, "GetLoginStatus: trying to navigate to " + url);
        informationWebBrowser.NavigateTo(url, false);

        // Wait until navigation completed
        while (!urlNavigated && !error)
        {
            cancellationToken.ThrowIfCancellationRequested();

            if (callerToken != null && callerToken.Value.IsCancellationRequested)
                return false;
            
            await Task.Delay(10);
        }

        if (error)
        {
            return false;
        }

        try
        {
            // Registered before the script runs so the script can reach CheckResult and Log under
            // the name loginEventsBinding.
            informationWebBrowser.AddHostObjectToScript("loginEventsBinding", loginEvents);

            await informationWebBrowser.ExecuteScriptAsync(this.checkLoginScript);

            // Wait until the outcome of the script is gathered
            while (!loginEvents.GotResult)
            {
                // Each iteration checks the timeout first, which throws, then the caller token,
                // which returns false, then yields for 10 ms.
                cancellationToken.ThrowIfCancellationRequested();

                if (callerToken != null && callerToken.Value.IsCancellationRequested)
                    return false;
                
                await Task.Delay(10);
            }
        }
        catch (Exception ex)
        {
            // A script failure is only logged; the method then returns LoggedIn, which stays false
            // unless CheckResult had already parsed a result.
            Logger.Instance().WriteLog(LogLevels.Error, "GetLoginStatus: cannot execute the script: [" + this.checkLoginScript + "], because of error: " + ex.Message);
        }

        return loginEvents.LoggedIn;
    }
    
    /// <summary>
    /// Same timeout wrapper as IsLoggedIn, placed around GetVideoStatus.
    /// </summary>
    public async Task<bool> IsVideoAvailable()
    {
        using (var cancellationTokenSource = new CancellationTokenSource())
        {
            // Get the cancellation token, the authentication from the site shouldn't take more than 10 seconds
            cancellationToken = cancellationTokenSource.Token;
            
            cancellationTokenSource.CancelAfter(CancelTimeout);

            try
            {
                return await GetVideoStatus();
            }
            catch (OperationCanceledException)
            {
                Logger.Instance().WriteLog(LogLevels.Warning, "GetVideoStatus: canceled by caller.");
                
                return false;
            }
            catch (Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.Warning, "GetVideoStatus: " + ex.Message + ".");
                
                return false;
            }
        }
    }
    
    /// <summary>
    /// Unlike the login check, the video script runs on each distinct page the browser reaches,
    /// triggered by both NavigationCompleted and SourceChanged. The method returns as soon as any
    /// run reports a videoAvailable value.
    /// </summary>
    private async Task<bool> GetVideoStatus()
    {
        var videoEvents = new WebView2VideoEventsBindings();

        string lastEvaluatedUrl = null;
        DateTime lastNavTime = DateTime.UtcNow;

        // Shared by both handlers. It skips about:blank and any URL equal, ignoring case, to the
        // last evaluated one, so one page reported by both events is scripted once. Example:
        // NavigationCompleted on page A runs the script, a SourceChanged still on A is skipped,
        // and a later move to B resets the result and runs the script again.
        async Task TryEvaluateVideoOnce(string logPrefix)
        {
            var current = informationWebBrowser.GetCurrentUrl();
            Trace.WriteLine($"{logPrefix}(Video): {current}");

            if (!current.Contains("about:blank")
                && !string.Equals(lastEvaluatedUrl, current, StringComparison.OrdinalIgnoreCase))
            {
                lastEvaluatedUrl = current;
                lastNavTime = DateTime.UtcNow;

                try
                {
                    // fresh result for THIS page view
                    videoEvents.Reset();
                    await informationWebBrowser.ExecuteScriptAsync(this.checkVideoScript);
                }
                catch (Exception ex)
                {
                    Logger.Instance().WriteLog(LogLevels.Error, "GetVideoStatus: cannot execute the script: [" + this.checkVideoScript + "], because of error: " + ex.Message);
                }
            }
        }

        informationWebBrowser = new InformationWebBrowser
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch
        };

        informationWebBrowser.InitializationCompleted += OnBrowserInitializationCompleted;
        
        mainGrid.Children.Add(informationWebBrowser);
       
        // Wait until the browser is created
        while (!browserCreated && !error)
        {
            cancellationToken.ThrowIfCancellationRequested();
            
            if (callerToken != null && callerToken.Value.IsCancellationRequested)
                return false;
            
            await Task.Delay(10);
        }

        if (error)
        {
            return false;
        }

        await Task.Delay(100);

        informationWebBrowser.SetMuted(true);
        // Registered once, before navigation and before the handlers are set, so the script can
        // call back from the first page that gets evaluated.
        informationWebBrowser.AddHostObjectToScript("videoEventsBinding", videoEvents);
        
        // Reset per-navigation de-dupe state when we start a new navigation attempt
        lastEvaluatedUrl = null;
        lastNavTime = DateTime.UtcNow;

        // Amazon patch: must be applied BEFORE navigation so it is enabled when the first page load happens.
        if (url?.IndexOf("amazon", StringComparison.OrdinalIgnoreCase) >= 0)
        {
            await informationWebBrowser.PatchForAmazon();
        }

        // Only successful navigations trigger an evaluation; failed ones are ignored.
        informationWebBrowser.SetNavigationHandlers(null, async (e) =>
        {
            if (e.IsSuccess)
            {
                await TryEvaluateVideoOnce("NavigationCompleted");
            }
        });
        
        informationWebBrowser.SetSourceChangedHandler(async (e) =>
        {
            await TryEvaluateVideoOnce("SourceChanged");
        });

        Logger.Instance().WriteLog(LogLevels.Info, "GetVideoStatus: trying to navigate to " + url);
        informationWebBrowser.NavigateTo(url, false);

        // Wait until the outcome of the script is gathered
        while (!videoEvents.GotResult)
        {
            // This wait ends only through a reported result, the timeout, or the caller token.
            cancellationToken.ThrowIfCancellationRequested();

            if (callerToken != null && callerToken.Value.IsCancellationRequested)
                return false;
            
            await Task.Delay(10);
        }
        
        return videoEvents.VideoAvailable;
    }
    
    /// <summary>
    /// Sets the minimum size to 70% of the main window and centres the dialog in the work area.
    /// Example: a 1600x900 main window gives minimums of 1120x630; with a work area 1920 wide
    /// starting at 0 and a Width of 1200, Left becomes 960 - 600 = 360.
    /// </summary>
    public void MakeDialogVisible()
    {
        this.MinWidth = Application.Current.MainWindow.ActualWidth * 0.7;
        this.MinHeight = Application.Current.MainWindow.ActualHeight * 0.7;

        this.Left = SystemParameters.WorkArea.Left + ((SystemParameters.WorkArea.Width / 2.0) - (this.Width / 2.0));
        this.Top = SystemParameters.WorkArea.Top + ((SystemParameters.WorkArea.Height / 2.0) - (this.Height / 2.0));
    }
    
    /// <summary>
    /// Puts the top-left corner at the work area's width and height, past its right and bottom
    /// edges, so the window can be shown without being seen.
    /// </summary>
    public void MakeDialogInvisible()
    {
        this.Left = SystemParameters.WorkArea.Width;
        this.Top = SystemParameters.WorkArea.Height;
    }

    /// <summary>
    /// COM-visible with an AutoDual interface so it can be handed to page script as a host object;
    /// the script calls Log and CheckResult.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class WebView2LoginEventsBindings
    {
        public void Log(string what)
        {
            Trace.WriteLine("Log: " + what);
        }
        
        /// <summary>
        /// Blank input is ignored, and only a goodVideoPage property sets the result, so any other
        /// JSON leaves GotResult false and the caller keeps waiting. Example:
        /// {"goodVideoPage":true} sets LoggedIn to true and GotResult to true. Text that is not
        /// JSON makes Parse throw, and a non-boolean value makes GetBoolean throw.
        /// </summary>
        public void CheckResult(string json)
        {
            Trace.WriteLine("Result: " + json);

            if (string.IsNullOrWhiteSpace(json))
                return;

            using var doc = JsonDocument.Parse(json);

            var root = doc.RootElement;

            if (root.TryGetProperty("goodVideoPage", out var goodVideoPageElement))
            {
                bLoggedIn = goodVideoPageElement.GetBoolean();
                
                bGotResult = true;
            }
        }   
        
        private bool bLoggedIn = false; 
        
        public bool LoggedIn
        {
            get { return bLoggedIn; }
        }
        
        private bool bGotResult = false; 
        
        public bool GotResult
        {
            get { return bGotResult; }
        }
    }
        
            
    /// <summary>
    /// Same pattern as the login binding, but it reads videoAvailable and adds Reset, so each
    /// evaluated page starts without a stale result.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class WebView2VideoEventsBindings
    {
        public void Log(string what)
        {
            Trace.WriteLine("Log: " + what);
        }
        
        public void CheckResult(string json)
        {
            Trace.WriteLine("Result: " + json);

            if (string.IsNullOrWhiteSpace(json))
                return;
            
            using var doc = JsonDocument.Parse(json);

            var root = doc.RootElement;

            if (root.TryGetProperty("videoAvailable", out var videoAvailableElement))
            {
                bVideoAvailable = videoAvailableElement.GetBoolean();
                
                bGotResult = true;
            }
        }    
        
        private bool bVideoAvailable = false; 
        
        public bool VideoAvailable
        {
            get { return bVideoAvailable; }
        }
        
        private bool bGotResult = false; 
        
        public bool GotResult
        {
            get { return bGotResult; }
        }

        /// <summary>
        /// Called by TryEvaluateVideoOnce before each script run.
        /// </summary>
        public void Reset()
        {
            this.bVideoAvailable = false;
            this.bGotResult = false;
        }
    }
    
     /// <summary>
     /// Navigates with an empty string. Exceptions are logged rather than thrown, and nothing
     /// happens when no browser exists.
     /// </summary>
     public void ResetBrowserToBlank()
     {
         try
         {
             informationWebBrowser?.NavigateTo(String.Empty, false);
         }
         catch (Exception e)
         {
             Logger.Instance().WriteLog(LogLevels.Error, "Failed to Navigate to an empty page: " + e.Message);
         }
     }
    
    #region Static methods to call outside the health check functionality

    /// <summary>
    /// Waits on the semaphore, tries a silent check with the dialog off-screen, and shows it
    /// modally only if that fails and the caller has not cancelled. Returns true on a silent
    /// success, or when the modal dialog closes with DialogResult true; any exception gives false.
    /// </summary>
    public static async Task<bool> IsUserLoggedInDialogAsync(string url, string checkLoginScript, CancellationToken? token)
    {
        try
        {
            await semaphore.WaitAsync();
    
            var dialog = new CheckLoginDialog(url, checkLoginScript, token)
            {
                Owner = Application.Current.MainWindow,
                Topmost = true
            };

            // Method IsLoggedIn needs the dialog to be up
            dialog.MakeDialogInvisible();
            dialog.Show();      
        
            // Try to check the login without showing the dialog
            if (await dialog.IsLoggedIn())
            {
                // Login is OK
                
                // Destroy the login dialog
                await dialog.DestroyBrowser();
                
                // Close goes through the dialog's Dispatcher so it runs on the dialog's thread.
                dialog.Dispatcher.Invoke(() =>
                    dialog.Close()
                );
            
                return true;
            }

            // Only a caller cancellation ends here without showing the dialog. The timeout alone
            // does not, since it only made IsLoggedIn return false.
            if (token?.IsCancellationRequested == true)
            {
                await dialog.DestroyBrowser();

                dialog.Dispatcher.Invoke(() =>
                    dialog.Close()
                );

                return false;
            }

            // Show the complete login dialog
            dialog.Hide();
            // The browser from the failed silent check is still in the grid, so the user logs in
            // on that page. ShowDialog blocks until the dialog closes.
            dialog.MakeDialogVisible();
            dialog.ShowDialog();

            // Cleanup state to avoid page leakage
            dialog.ResetBrowserToBlank();
            // Read before DestroyBrowser and Close; only an explicit true counts, so null or false
            // both give false.
            bool loginDialogResult = dialog.DialogResult is true;

            // Destroy the login dialog
            await dialog.DestroyBrowser();
            
            dialog.Dispatcher.Invoke(() =>
                dialog.Close()
            );
        
            return loginDialogResult;
        }
        catch
        {
            return false;
        }
        finally
        {
            semaphore.Release();
        }
    }
    
    /// <summary>
    /// Runs the login check only when checkLoginScript is not null and falls back to the modal
    /// dialog when that check fails and the caller has not cancelled. When logged in, the browser
    /// is rebuilt and IsVideoAvailable decides the answer, so true means the video script reported
    /// availability.
    /// </summary>
    public static async Task<bool> IsUserLoggedInAndVideoAvailableDialogAsync(string url, string checkLoginScript, string checkVideoScript, CancellationToken? token)
    {
        try
        {
            await semaphore.WaitAsync();

            var dialog = new CheckLoginDialog(url, checkLoginScript, checkVideoScript, token)
            {
                Owner = Application.Current.MainWindow,
                Topmost = true
            };
            
            // Starts true, so a null login script skips straight to the video check.
            bool isLoggedIn = true;
            
            // Method IsLoggedIn needs the dialog to be up
            dialog.MakeDialogInvisible();
            dialog.Show();
            
            if (checkLoginScript != null)
               isLoggedIn = await dialog.IsLoggedIn();
            
            // Try to check the login without showing the dialog
            if (!isLoggedIn && token?.IsCancellationRequested != true)
            {
                // Show the complete login dialog
                dialog.Hide();
                dialog.MakeDialogVisible();
                dialog.ShowDialog();

                // Cleanup state to avoid page leakage
                dialog.ResetBrowserToBlank();
                isLoggedIn = dialog.DialogResult is true;
            }

            if (isLoggedIn)
            {
                // Wait and check if the video is available on the chosen page
                await dialog.DestroyBrowser();
                
                // The DestroyBrowser call just before this cleared browserCreated and error, so
                // GetVideoStatus waits for its own new browser instead of reading the flags left
                // by the login check.
                var isVideoAvailable = await dialog.IsVideoAvailable();
                
                // Destroy the login dialog
                await dialog.DestroyBrowser();
                
                dialog.Dispatcher.Invoke(() =>
                    dialog.Close()
                );

                return isVideoAvailable;
            }
            
            // Destroy the login dialog
            await dialog.DestroyBrowser();
            
            dialog.Dispatcher.Invoke(() =>
                dialog.Close()
            );
        
            return false;
        }
        catch (Exception ex)
        {
            // Unlike the login-only method, this one logs the exception before returning false.
            Logger.Instance().WriteLog(LogLevels.Error, "IsUserLoggedInAndVideoAvailableDialogAsync: " + ex.Message);
            
            return false;
        }
        finally
        {
            semaphore.Release();
        }
    }
    
    #endregion
}
