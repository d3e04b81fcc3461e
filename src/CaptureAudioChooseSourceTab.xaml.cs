/*
 * A WPF control for choosing an audio source. The constructor attaches a command menu to a button.
 * SetDataModel must be called next: it hands the data model and view model to the child controls
 * and sets the data contexts. The click handlers rely on the fields it fills, and they return to
 * the normal view, open links, send feedback or open the settings dialog.
 */
using Capture;
using ManagedInterfaces;
using BelsaTra.RSControls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CaptureAudioChooseSourceTab.xaml
    /// </summary>
    public partial class CaptureAudioChooseSourceTab : UserControl
    {
        /// <summary>
        /// Stays null until SetDataModel runs; every handler dereferences it.
        /// </summary>
        private ICaptureDataModel dataModel = null;
        private Dictionary<string, string> genresTranslatedToEn;

        private ChooseAudioSourceViewModel chooseSourceViewModel = null;
        private ContextMenu commandMenu = null;

        public CaptureAudioChooseSourceTab()
        {
            InitializeComponent();

            //menu
            commandMenu = BelsaTra.Utils.GUIUtils.GetResource("commandMenu", this.Resources) as ContextMenu;
            // If the resource is missing or not a ContextMenu, the as cast yields null and that
            // null is what gets attached.
            buttonOpenCommandMenu.attachContextMenu(commandMenu);

        }

        public void SetDataModel(ICaptureDataModel model, ChooseAudioSourceViewModel chooseSourceViewModel)
        {
            dataModel = model;
            this.chooseSourceViewModel = chooseSourceViewModel;

            captureAudioSorcesViewControl.SetViewModelParameters(dataModel, chooseSourceViewModel, AudioSorcesViewParentContainerMode.STATIONARY_MODE);
            captureAudioDownloadingItemControl.SetViewModelParameters(dataModel, chooseSourceViewModel);

            // Read once per SetDataModel call, so later changes in the data model are not
            // reflected here.
            genresTranslatedToEn = dataModel.AudioDataModel.GetGenreDictionary();
            searchFieldControl.SetViewModelParameters(model, TormeraTabs.TabCaptureSound);
            DataContext = model.AudioDataModel;
            // Overrides the inherited DataContext so the search panel binds to the view model
            // rather than the audio data model.
            parentOfSearchControlPanel.DataContext = chooseSourceViewModel;
        }

        #region GUI events

        private void recordingPageButton_Click(object sender, RoutedEventArgs e)
        {
            ((CommonAudioVideoDataModel)dataModel.AudioDataModel).IsNormalView = true;
            // Leaving for the normal view also clears any pending search text.
            chooseSourceViewModel.AudioSitesFactory.SearchQuery = string.Empty;
        }

        private void MoreInfoHyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                try
                {
                    // A null NavigateUri or a launch failure throws inside the try, so it is
                    // logged rather than raised to the UI.
                    Process.Start(hyperlink.NavigateUri.ToString());
                }
                catch (Exception ex)
                {
                    BelsaTra.Utils.Logger.Instance().WriteLog(BelsaTra.Utils.LogLevels.l5_error, "Error in CaptureAudioChooseSourceTab.MoreInfoHyperlink_Click " + ex.Message);
                }
            }
        }
 
        private void linkReportProblem_Click(object sender, RoutedEventArgs e)
        {
            ((CommonAudioVideoDataModel)dataModel.AudioDataModel).giveFeedback();
        }

        #endregion

        private void buttonSettings_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws InvalidCastException if the session is not a CaptureSession.
            var source = ((CaptureSession)dataModel.AudioDataModel.SoundRecordingWithTaggingAudioSession).IsFeatureVisible;
            CaptureAudioSettingsDialog.Execute(source);
        }
    }


}
