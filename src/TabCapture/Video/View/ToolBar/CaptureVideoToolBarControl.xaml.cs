/*
 * Wires up the video capture toolbar. An init call hands it a view model and a menu-refresh
 * callback. It attaches a context menu from the resources, bound to that view model, to the
 * tab-options toggle. It also refreshes the toolbar when the video model's active panel or
 * recording mode changes. Pressing the options toggle runs the menu refresh, and the library
 * button switches tabs.
 */
using System;
using System.Windows.Controls;

using ManagedInterfaces;
using CytaRo.TabCapture.Video.ViewModel.ToolBar;

namespace CytaRo.TabCapture.Video.View.ToolBar {
    /// <summary>
    /// Interaction logic for CaptureVideoToolBarControl.xaml
    /// </summary>
    public partial class CaptureVideoToolBarControl : UserControl {
        /// <summary>
        /// Null until InitCaptureVideoToolBarControl runs, and the null-conditional invoke makes
        /// earlier presses do nothing.
        /// </summary>
        private Action? updateCommandMenu;

        public CaptureVideoToolBarControl() {
            InitializeComponent();
        }

        public void InitCaptureVideoToolBarControl(CaptureVideoToolBarViewModel toolBarViewModel, Action updateCommandMenu) {
            this.updateCommandMenu = updateCommandMenu;
            var contextMenu = BelsaTra.Utils.GUIUtils.GetResource("captureVideoToolBarContextMenu", Resources) as System.Windows.Controls.ContextMenu;
            contextMenu.DataContext = toolBarViewModel;
            toggleButtonTabOptions.attachContextMenu(contextMenu);

            // The labels and button flags follow the video model's recording mode and active panel.
            toolBarViewModel.UpdateToolBar();
            // Change notifications are subscribed to only when the data model supports them;
            // otherwise the toolbar keeps its initial state.
            if (toolBarViewModel.VideoDataModel is System.ComponentModel.INotifyPropertyChanged videoDataModel)
            {
                videoDataModel.PropertyChanged += (sender, e) =>
                {
                    // Other property names are ignored, so unrelated data model changes don't
                    // rebuild the toolbar.
                    if (e.PropertyName == nameof(Capture.ICaptureVideoDataModel.ActivePanel) || e.PropertyName == nameof(Capture.ICaptureVideoDataModel.RecordingMode))
                    {
                        toolBarViewModel.UpdateToolBar();
                    }
                };
            }
        }

        private void ToggleButtonTabOptions_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Handled on the preview of the press, so the command menu is refreshed before the
            // toggle itself reacts.
            updateCommandMenu?.Invoke();
        }

        private void GoToMyLibrary_Click(object sender, System.Windows.RoutedEventArgs e) {
            GUITabSelector.Instance.selectTab(TormeraTabViews.Screens_MyLibrary);
        }
    }
}
