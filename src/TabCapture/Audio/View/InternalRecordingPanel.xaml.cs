/*
 * Code-behind for the panel that hosts internal audio recording. On the first data context that is
 * a CaptureAudioBaseViewModel, it gives the view model factory delegates for the browser control
 * and the recording window, plus the container that parents the window. Each time the container's
 * visibility changes, it widens or restores the main window's tab view. Once the container is
 * visible, it starts internal recording if recording is not already running.
 */
namespace CytaRo.TabCapture.Audio.View
{
    using System;
    using System.Windows.Controls;
    using System.Windows;
    using CytaRo.TabCapture.Audio.ViewModel;
    using CytaRo.TabCapture.Shared.ViewModel;

    public partial class InternalRecordingPanel : UserControl
    {
        /// <summary>
        /// Null until a suitable data context arrives. The visibility check does nothing while it
        /// is null.
        /// </summary>
        private CaptureAudioBaseViewModel baseViewModel;

        public InternalRecordingPanel()
        {
            InitializeComponent();

            this.DataContextChanged += Control_DataContextChanged;
        }

        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                // A data context of another type casts to null and is skipped, and the handler
                // stays attached for the next change.
                Init(this.DataContext as CaptureAudioBaseViewModel);
            }
        }

        private void Init(CaptureAudioBaseViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                // Detaching the handler makes setup one-time. Later data context changes are
                // ignored even if they carry a different view model.
                this.DataContextChanged -= Control_DataContextChanged;

                this.baseViewModel = baseViewModel;

                this.baseViewModel.InternalRecording.SetFuncGetNewCaptureBrowserControl(CaptureWindowsFactory.GetCaptureWebBrowserControl);
                this.baseViewModel.InternalRecording.RecordingWindow.SetFuncGetNewInternalRecordingWindow(CaptureWindowsFactory.GetInternalAudioRecordingWindow);

                this.baseViewModel.InternalRecording.RecordingWindow.SetParentFrameworkElementForWindow(this.browserHolderContainer);
            }
        }

        private void BrowserContainer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            HolderContainerVisibilityCheck();
        }

        private void HolderContainerVisibilityCheck()
        {
            if (this.baseViewModel != null)
            {
                bool isVisible = this.browserHolderContainer.IsVisible;
                bool isRecordingStarted = this.baseViewModel.InternalRecording.IsRecordingStarted();

                // The wide flag follows visibility, so the tab widens when the container appears
                // and narrows when it hides. hideMOPanels is false in both cases.
                MakeVideoTabWide(isVisible, hideMOPanels: false);

                CytaRo.TabCapture.Shared.LogHelper.Info(nameof(InternalRecordingPanel), nameof(HolderContainerVisibilityCheck), $"HolderContainerVisible={isVisible}, RecordingStarted={isRecordingStarted})");

                if (isVisible && !isRecordingStarted)
                {
                    // Posted to the UI dispatcher instead of awaited, so the visibility event
                    // returns before recording starts.
                    BelsaTra.Utils.UIDispatcher.BeginInvoke(async () => await this.baseViewModel.InternalRecording.StartRecording());
                }
            }
        }

        private void MakeVideoTabWide(bool wide, bool hideMOPanels)
        {
            try
            {
                // If the main window is not a MainWnd, the cast gives null and the call throws.
                // The catch logs this, so the visibility check continues.
                CytaRo.TabCapture.Shared.LogHelper.Info(nameof(InternalRecordingPanel), nameof(MakeVideoTabWide), $"Call {nameof(MakeVideoTabWide)}(wide={wide}, hideMOPanels={hideMOPanels})");

                (Application.Current.MainWindow as MainWnd).ActivateWideTabView(wide, hideMOPanels);
            }
            catch (Exception ex)
            {
                CytaRo.TabCapture.Shared.LogHelper.Error(nameof(InternalRecordingPanel), nameof(MakeVideoTabWide), $"An error occurred in {nameof(MakeVideoTabWide)}(...) method. Error message: " + ex.Message);
            }
        }
    }
}
