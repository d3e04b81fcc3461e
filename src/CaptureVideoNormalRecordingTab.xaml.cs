using Capture;
using System.Windows.Controls;
using Utils;
using System.Windows;
using ManagedInterfaces;
using System;
using BelsaTra.RSControls;
using log4net;
using BelsaTra.Utils;
using System.Linq;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CaptureVideoNormalRecordingTab.xaml
    /// </summary>
    public partial class CaptureVideoNormalRecordingTab : UserControl
    {
        /// <summary>
        /// Created in SetDataModel; null before that.
        /// </summary>
        private VideoSessionSelectionPopup videoSessionSelectionPopup;

        private ContextMenu commandMenu = null;

        public CaptureVideoNormalRecordingTab()
        {
            InitializeComponent();

            // get command menu from resources
            commandMenu = GUIUtils.GetResource("commandMenu", Resources) as ContextMenu;
            // InitializeComponent has loaded the XAML resources by now, so the menu can be found.
            buttonOpenCommandMenu.attachContextMenu(commandMenu, null);            
        }

        private Capture.ICaptureDataModel dataModel = null;
        /// <summary>
        /// Must run before any handler here, since all of them read dataModel. The list gets its
        /// model before the header view model is built, because that view model is handed the same
        /// list.
        /// </summary>
        public void SetDataModel(ICaptureDataModel model)
        {
            // save datamodel
            this.dataModel = model;
            listCapturedItems.SetDataModel(model);

            // init video session selection popup
            videoSessionSelectionPopup = new VideoSessionSelectionPopup(dataModel.VideoDataModel, null);

            // unhighlight button
            videoSessionSelectionPopup.Closed += (a, b) =>
            {
                buttonVideoFeature.IsChecked = false;
            };

            // set parameter for searchfield
            searchFieldControl.SetViewModelParameters(model, TormeraTabs.VIDEO_CAPTURE);

            // register data modell at datacontext
            this.DataContext = dataModel.VideoDataModel;

            // set viewmodel for list item header control
            listHeaderCapturedItems.SetViewModel(new CaptureVideoItemListHeaderControlViewModel(model, listCapturedItems));
        }


        /// <summary>
        /// A press toggles: a started session is stopped; otherwise the search URL is cleared and
        /// the view switches to video selection. A null ActiveSession counts as not started.
        /// </summary>
        private void buttonVideoFeature_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // check if session is started, end it
            if (dataModel.VideoDataModel.ActiveSession?.IsStarted == true)
            {
                // end session
                dataModel.VideoDataModel.ActiveSession.stopCaptureSession();
            }
            else
            {
                // reset user search
                dataModel.VideoDataModel.SearchUrl = String.Empty; 

                // set normal submode
                dataModel.VideoDataModel.SetNormalSubmodeView(CaptureVideoNormalSubmode.VIDEOSELECTION);
            }
        }


        private void buttonVideoFeature_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            VideoSessionSelectionPopup_Close();
        }


        private void VideoSessionSelectionPopup_Close()
        {
            buttonVideoFeature.ReleaseMouseCapture();
            // With StaysOpen false, the popup closes on the next mouse or keyboard input outside
            // it.
            videoSessionSelectionPopup.StaysOpen = false;
        }


        /// <summary>
        /// Does nothing when there is no session or it has not started.
        /// </summary>
        private void buttonStopVideoFeature_Click(object sender, RoutedEventArgs e)
        {
            // check if session is started, end it
            if (dataModel.VideoDataModel.ActiveSession?.IsStarted == true)
            {
                // end session
                dataModel.VideoDataModel.ActiveSession.stopCaptureSession();
            }
        }


        private void buttonSettings_Click(object sender, RoutedEventArgs e)
        {
            CaptureVideoSettingsDialog.Execute();
        }

        private void buttonRemoveFromList_All_Click(object sender, RoutedEventArgs e)
        {
            // delete all items
            listCapturedItems.DeleteAllItems();
        }


        private void menuItemShowFilterBar_Click(object sender, RoutedEventArgs e)
        {
            // toggle filter bar visibility
            dataModel.VideoDataModel.CanFilterVisibleItems = !dataModel.VideoDataModel.CanFilterVisibleItems;
        }


        private void commandMenu_Update()
        {
            // check if list has items to set them visible
            dataModel.VideoDataModel.HasVisibleItems = listCapturedItems.HasItems();
        }


        /// <summary>
        /// Refresh HasVisibleItems on press, before the menu opens, so items depending on it match
        /// the current list.
        /// </summary>
        private void buttonOpenCommandMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            commandMenu_Update();
        }


        /// <summary>
        /// Pass website link from search field to the data model
        /// </summary>
        private void searchFieldControl_InputTextChanged(object sender, RoutedEventArgs e)
        {          
            // Empty text is ignored, so clearing the field below leaves the stored URL and submode
            // untouched.
            if(!string.IsNullOrEmpty(searchFieldControl.NormalText))
            {
                // insert url into search field at normal mode if not empty
                dataModel.VideoDataModel.SearchUrl = searchFieldControl.NormalText;

                // reset user search
                searchFieldControl.NormalText = String.Empty;

                // set normal submode
                dataModel.VideoDataModel.SetNormalSubmodeView(CaptureVideoNormalSubmode.VIDEOSELECTION);
            }
        }
    }
}
