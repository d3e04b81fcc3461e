/*
 * Code-behind for a panel that places the internal-recording browser holder in a grid, and tracks
 * in containsBrowserHolder whether one is inserted. The view model is taken from the first
 * InternalRecordingViewModel data context. After that the panel stops listening for data context
 * changes and starts listening for visibility changes. Insert and cut rely on the cached flag,
 * while IsBrowserHolderExists with fastCheck false recomputes the flag from the visual tree.
 * PanelHolder is a dependency property that defaults to RecordingPanelPlace.Top.
 */
using TormeraCapture.Shared.InternalRecording;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for BrowserRecordingPanel.xaml
    /// </summary>
    public partial class BrowserRecordingPanel : UserControl
    {
        #region Locals

        public static readonly DependencyProperty PanelHolderProperty = DependencyProperty.Register
        (
            "PanelHolder",
            typeof(RecordingPanelPlace),
            typeof(BrowserRecordingPanel),
            new UIPropertyMetadata(RecordingPanelPlace.Top)
        );
        InternalRecordingViewModel viewModel;

        /// <summary>
        /// Set by InsertBrowserHolder, cleared by CutBrowserHolder, and recomputed only by
        /// IsBrowserHolderExists(false).
        /// </summary>
        bool containsBrowserHolder;

        public RecordingPanelPlace PanelHolder
        {
            get { return (RecordingPanelPlace)GetValue(PanelHolderProperty); }
            set { SetValue(PanelHolderProperty, value); }
        }

        string BrowserHolderContainerName { get { return browserHolderContainer.Name; } }
        Grid BrowserHolderContainer { get { return browserHolderContainer; } }

        #endregion

        #region Constructor
        public BrowserRecordingPanel()
        {
            InitializeComponent();
            this.DataContextChanged += Control_DataContextChanged;
        }

        #endregion

        #region Logic

        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                Init(this.DataContext as InternalRecordingViewModel);
            }

        }

        /// <summary>
        /// Because the handler is removed after the first valid view model, later DataContext
        /// changes do not replace it. A data context of another type keeps the subscription, so a
        /// later valid one can still initialize the panel.
        /// </summary>
        private void Init(InternalRecordingViewModel viewModel)
        {
            if (viewModel != null)
            {
                this.DataContextChanged -= Control_DataContextChanged;
                this.viewModel = viewModel;
                this.IsVisibleChanged += Control_IsVisibleChanged;
            }
        }

        private void Control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Queued on UIDispatcher, the async lambda polls up to 10 times, one second apart
            // (about 10 seconds at most). It stops early once the control is loaded, visible and
            // has a nonzero width and height.
            UIDispatcher.BeginInvoke(new Action(async () =>
            {
                bool isActive = false;

                int numberOfAttempts = 10;

                for (int i = 0; i < numberOfAttempts; i++)
                {
                    if (IsLoaded && IsVisible && ActualWidth > 0 && ActualHeight > 0)
                    {
                        isActive = true;
                        break;
                    }
                    await Task.Delay(1000);
                }
            }));
        }
        public void Resize(double width, double height)
        {
        }

        /// <summary>
        /// Unlike the polling checks, this also requires the control's own Visibility to be
        /// Visible, not just IsVisible.
        /// </summary>
        public bool IsPanelVisible()
        {
            return Visibility == Visibility.Visible && IsLoaded && IsVisible && ActualWidth > 0 && ActualHeight > 0;
        }

        public void SetPanelVisibility(bool isVisible)
        {
        }

        public bool IsBrowserHolderExists(bool fastCheck)
        {
            // A fast check returns the cached flag without touching the visual tree. The full
            // check finds the grid by name and searches its descendants for a
            // BrowserRecordingHolder.
            if (!fastCheck)
            {
                Grid browserHolderContainer = GUIUtils.FindName<Grid>(BrowserHolderContainerName, this);

                containsBrowserHolder = browserHolderContainer != null && GUIUtils.FindVisualChild<BrowserRecordingHolder>(browserHolderContainer) != null;
            }

            return containsBrowserHolder;
        }

        public void NavigateToUrl(string url)
        {
            UserControl browserHolder = GUIUtils.FindVisualChild<BrowserRecordingHolder>(this.BrowserHolderContainer);

            if (browserHolder != null)
            {
                if (browserHolder is IInternalBrowserHolder)
                {
                    (browserHolder as IInternalBrowserHolder).NavigateToUrl(url);
                }
            }
        }

        public bool CutBrowserHolder()
        {
            // Nothing is removed while the cached flag is false; the flag is cleared only when a
            // holder is actually found and removed.
            if (containsBrowserHolder)
            {
                UserControl browserHolder = GUIUtils.FindVisualChild<BrowserRecordingHolder>(this.BrowserHolderContainer);

                if (browserHolder != null)
                {
                    this.BrowserHolderContainer.Children.Remove(browserHolder);

                    containsBrowserHolder = false;

                    return true;
                }
            }

            return false;
        }

        public bool InsertBrowserHolder(UserControl browserHolder)
        {
            if (!containsBrowserHolder)
            {
                // The holder goes into the grid's first row.
                Grid.SetRow(browserHolder, 0);
                this.BrowserHolderContainer.Children.Add(browserHolder);

                containsBrowserHolder = true;

                return true;
            }

            // When a holder is already recorded, nothing is added and the result is still true.
            return containsBrowserHolder;
        }

        /// <summary>
        /// Tests the loaded, visible and sized conditions, repeating the test up to 10 times with
        /// no wait between attempts.
        /// </summary>
        bool IsControlRendered()
        {
            int numberOfAttempts = 10;

            for (int i = 0; i < numberOfAttempts; i++)
            {
                if (IsLoaded && IsVisible && ActualWidth > 0 && ActualHeight > 0)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

    }
}
