/*
 * Shows a single reused equalizer window bound to the shared equalizer data model. showEqualizer
 * creates it on first use and then re-shows it, because closing is cancelled and turned into
 * hiding. Custom window chrome, scaled by the zoom factor, is applied once the window loads.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace CytaRo
{
    public partial class EqualizerWindow : WPFWindow
    {
        /// <summary>
        /// Kept for the life of the process, since a hidden window is shown again rather than
        /// rebuilt.
        /// </summary>
        private static EqualizerWindow Instance = null;

        public EqualizerWindow()
        {
            InitializeComponent();

            DataContext = TormeraComponents.EqualizerDataModel.Instance;

            this.Loaded += EqualizerWindow_Loaded;
        }

        private void EqualizerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ApplyChrome();
        }

        public static void showEqualizer(Window owner)
        {
            if(null == Instance)
            {
                Instance = new EqualizerWindow();
            }

            // Owner is reassigned on every call, so the window follows the most recent owner
            // passed in.
            Instance.Owner = owner;
            Instance.Show();
            Instance.Activate();
        }

        private void ApplyChrome()
        {
            try
            {
                Microsoft.Windows.Shell.WindowChrome chrome = new Microsoft.Windows.Shell.WindowChrome();
                chrome.ResizeBorderThickness = new Thickness(0.0);
                if(GUIUtils.ExistsResource("MainWndCornerRadius"))
                {
                    chrome.CornerRadius = (CornerRadius)GUIUtils.GetResource("MainWndCornerRadius", null);
                }
                chrome.GlassFrameThickness = new Thickness(0.0);
                double zf = GUIUtils.GetZoomFactor();
                // The caption area scales with zoom: a zoom factor of 1.5 gives a caption height
                // of 54.
                chrome.CaptionHeight = 36.0 * zf;
                Microsoft.Windows.Shell.WindowChrome.SetWindowChrome(this, chrome);
            }
            catch(Exception exc)
            {
                // On failure the error is only logged, and the window is still shown without this
                // chrome.
                Logger.Instance().WriteLog(LogLevels.Error, "Exception in EqualizerWindow.InitChrome " + exc.Message);
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // A WPF window that has really closed cannot be shown again, so hiding keeps Instance
            // usable.
            e.Cancel = true;
            Hide();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(Key.Escape == e.Key)
            {
                // Close raises Closing, which Window_Closing turns into a hide.
                Close();
            }
        }

        private void buttonReset_Click(object sender, RoutedEventArgs e)
        {
            TormeraComponents.EqualizerDataModel.Instance.resetAllValues();
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }
    }
}
