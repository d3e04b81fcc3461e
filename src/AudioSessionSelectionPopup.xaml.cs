/*
 * Lets the user choose how an audio capture session starts (internet recording, continuous sound
 * recording, tagged sound recording, a previously used method or a suggested site) and then starts
 * it or hands it on. Every start path goes through StartSession. With a target element,
 * StartSession only broadcasts a navigate-to-capture-tab command carrying the session info.
 * Without one, it may run per-method configuration, asks the view model for the matching session
 * object and starts it. For the tagged method, configuration can open SessionTagsDialog, whose
 * Closing handler writes the entered tags back to the data model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Capture;
using System.Windows.Input;
using BelsaTra.Utils;
using ManagedInterfaces;
using BelsaTra.RSControls;
using TormeraComponents;

namespace CytaRo
{

     
    public partial class AudioSessionSelectionPopup : Popup
    {
        /// <summary>
        /// When set, StartSession forwards the session info through a navigation command instead of
        /// starting anything itself; the constructor default of null means sessions start directly
        /// from this popup.
        /// </summary>
        IInputElement target;
        private ICaptureAudioDataModel _dataModel;
        private AudioSessionSelectionPopupModel _viewModel;
        private AudioSession _audioSession;
        /// <summary>
        /// Keys are the genre names shown in the tags dialog's combo; values are what gets stored
        /// in SessionTags.Genre, so every selection is mapped through this dictionary in both
        /// directions.
        /// </summary>
        private Dictionary<string, string> genresTranslatedToEn;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="captureAudioDataModel">datamodel form capture audio</param>
        /// <param name="target"></param>
        public AudioSessionSelectionPopup(ICaptureAudioDataModel captureAudioDataModel, IInputElement target = null)
        {
            this.target = target;

            this._dataModel = captureAudioDataModel;
            this._viewModel = new AudioSessionSelectionPopupModel(captureAudioDataModel);
            this.InitializeComponent();
            this.DataContext = _viewModel;           

            genresTranslatedToEn = _dataModel.GetGenreDictionary();
        }

        /// <summary>
        /// Handler for Popup.Opened
        /// </summary>
        private void Popup_Opened(object sender, EventArgs e)
        {
            this._viewModel.Init(); // Select the right list everytime
        }

        /// <summary>
        /// Handler for start recording internet audio, when button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InternetRecordingAudioSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.AUDIO_INTERNET_RECORDING, false, false)); 
            // The popup closes after the start attempt, whether or not a session was actually
            // configured and started.
            this.IsOpen = false;
        }

        /// <summary>
        /// Handler for start recording audio, when button is clicked (usual mode)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SoundRecordingContinuoslyAudioSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.AUDIO_SOUNDRECORDING_CONTINUOUSLY, false, false)); 
            this.IsOpen = false;
        }

        /// <summary>
        /// Asks for the session tags before a sound recording with tagging is started
        /// </summary>
        /// <returns>true if the session may be started</returns>
        private bool ConfigureSoundRecordingWithTaggingAudioSession()
        {
            // A null session leaves the method returning false, so nothing is started for the
            // tagged method.
            var session = _dataModel.SoundRecordingWithTaggingAudioSession; 
            if (session != null)
            { 
                // The session decides whether tags must be entered, are already preset, or the
                // user cancelled.
                switch (session.AskSetSessionTags())
                { 
                    case PresetTagsResponse.SETTAGS:

                        SessionTagsDialog dlg = new SessionTagsDialog()
                                                    {
                                                        Owner = Application.Current.MainWindow,
                                                        DataContext = _dataModel.CurrentSessionTags
                                                    };
                        // Only the display keys reach the dialog; SetSessionTagsState maps the
                        // chosen key back to its stored value.
                        dlg.SetGenreList(genresTranslatedToEn.Keys);

                        if (_dataModel.IsSessionTagsActive)
                        {
                            // With tags already active, the stored genre value is
                            // reverse-looked-up to its display key for preselection; a value with
                            // no matching key yields an empty string.
                            dlg.genreCombo.SelectedValue = GetDictionaryKeyFromValue(_dataModel.CurrentSessionTags.Genre);
                            dlg.turnOffButton.Visibility = Visibility.Visible;
                        }

                        // Subscribed before ShowDialog so the tags are written while the dialog is
                        // closing, before ShowDialog returns and the session is started.
                        dlg.Closing += SetSessionTagsState;
                        dlg.ShowDialog(); 

                        // Returns true whatever the dialog result, so the session is started after
                        // the dialog in every case; only the tags stored by the Closing handler
                        // differ.
                        return true;

                    case PresetTagsResponse.OK:
                        return true;   // ok, so we start the session with our preset tags

                    case PresetTagsResponse.CANCEL:
                        break; // cancel, so we do NOT start the session
                }
            }
            // Reached on CANCEL, on any other response, or when no tagged session exists.
            return false;
        }

        private void SoundRecordingWithTaggingAudioSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.AUDIO_SOUNDRECORDING_WITHTAGGING, false, false));
            this.IsOpen = false;
        }
         
        /// <summary>
        /// Handler for clicking MoreInfoHyperlink
        /// </summary> 
        private void MoreInfoHyperlink_Click(object sender, RoutedEventArgs e)
        {
            var hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                // Opens the link's URI with the system's default handler; any failure, including a
                // null NavigateUri, is only logged and the popup stays as it is.
                try { System.Diagnostics.Process.Start(hyperlink.NavigateUri.ToString()); }
                catch (Exception ex) { Logger.Instance().WriteLog(LogLevels.Error, "Error in AudioSessionSelectionPopup.MoreInfoHyperlink_Click " + ex.Message); }
            }
        }

        /// <summary>
        /// Linear scan that returns the first key whose value equals the argument, or an empty
        /// string when none matches; with duplicate values, the first entry in enumeration order
        /// wins.
        /// </summary>
        private string GetDictionaryKeyFromValue(string value)
        {
            var key = String.Empty;
            foreach (var entry in genresTranslatedToEn)
            {
                if (entry.Value == value)
                {
                    key = entry.Key;
                    break;
                }
            }
            return key;
        }

        /// <summary>
        /// Eventhandler to store selected values from "SessionTagsDialog"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetSessionTagsState(object sender, CancelEventArgs e)
        {
            // Runs as the dialog's Closing handler, so DialogResult is already set by the OK or
            // turn-off button; closing any other way leaves it not true and falls into the else
            // branch.
            SessionTagsDialog sessionTagsDialog = (SessionTagsDialog)sender;
            if (sessionTagsDialog.DialogResult == true)
            {
                // A fresh SessionTags replaces the current one, so no field of earlier tags
                // carries over.
                SessionTags sessionTags = new SessionTags();

                //apply values
                if (String.IsNullOrEmpty(sessionTagsDialog.Artist.NormalText))
                    sessionTags.Artist = "";
                else
                    sessionTags.Artist = sessionTagsDialog.Artist.NormalText;

                if (String.IsNullOrEmpty(sessionTagsDialog.Album.NormalText))
                    sessionTags.Album = "";
                else
                    sessionTags.Album = sessionTagsDialog.Album.NormalText;

                // Year text that fails to parse, such as a value beyond the Int32 range, stores 0,
                // as does empty text; "1999" stores 1999.
                if (!String.IsNullOrEmpty(sessionTagsDialog.Year.NormalText))
                {
                    try
                    {
                        int year = Convert.ToInt32(sessionTagsDialog.Year.NormalText);
                        sessionTags.Year = year;
                    }
                    catch (Exception)
                    {
                        sessionTags.Year = 0;
                    }
                }
                else
                    sessionTags.Year = 0;

                // Without a selection, the genre is stored as an empty string.
                if (sessionTagsDialog.genreCombo.SelectedItem != null)
                    sessionTags.Genre = genresTranslatedToEn[sessionTagsDialog.genreCombo.SelectedItem.ToString()];
                else
                    sessionTags.Genre = "";

                // IsChecked is cast directly to bool, so the checkbox must not be in the null
                // state here.
                if ((bool)sessionTagsDialog.IncrementTracksNumber.IsChecked)
                    sessionTags.AutoIncrementTrackNumber = true;
                else
                    sessionTags.AutoIncrementTrackNumber = false;

                // The new tags are stored first, then tagging is marked active.
                _dataModel.setCurrentSessionTags(sessionTags);
                _dataModel.setIsSessionTagsActive(true);
            }
            else // abort or turn off
            {
                // Only the turn-off button sets turnOff; a plain cancel leaves any active tags
                // untouched.
                if (((SessionTagsDialog)sender).turnOff)
                {
                    if (_dataModel.IsSessionTagsActive)
                    {
                        _dataModel.setIsSessionTagsActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Configure session
        /// </summary>
        private bool ConfigureSession(CaptureSessionMethod sessionType)
        {
            // Only the tagged method needs configuration; every other method counts as configured
            // at once.
            if (sessionType == CaptureSessionMethod.AUDIO_SOUNDRECORDING_WITHTAGGING)
                return ConfigureSoundRecordingWithTaggingAudioSession();
            else
                return true;
        }

        /// <summary>
        /// Starts a session
        /// </summary>
        /// <param name="sessionInfo"></param>
        private void StartSession(CaptureSessionInfo sessionInfo)
        {
            // With a target, nothing is configured or started here; the receiver of the navigate
            // command gets the session info.
            if (target != null)
            {
                BroadcastCommands.executeNavigateToTabItemCommand(TormeraTabViews.Capture, sessionInfo, target);
            }
            else
            {
                // HideInitialTagsDialog skips ConfigureSession, so configComplete stays true and
                // the session starts without asking for tags.
                bool doStart = !sessionInfo.HideInitialTagsDialog;
                bool configComplete = true;

                if (doStart)
                {
                    configComplete = ConfigureSession(sessionInfo.Method);
                }

                if (configComplete)
                {
                    _audioSession = _viewModel.GetAudioSession(sessionInfo.Method);
                    if (_audioSession != null)
                    {
                        // The info is remembered as the last used method only when a session
                        // object exists for it; otherwise the remembered method is cleared.
                        _viewModel.Sites.LastSessionInfo = sessionInfo; // Store method, which can be saved for the next time
                        // Instructions are assigned before startCaptureSession so the session
                        // already has them when it starts.
                        _audioSession.SiteInfo = sessionInfo.Instructions;
                        _audioSession.startCaptureSession(sessionInfo, false);
                    }
                    else
                    {
                        _viewModel.Sites.LastSessionInfo = null;
                    }
                }
            }
        }

        /// <summary>
        /// Handler for "Method_Click" in selection rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Method_Click(object sender, RoutedEventArgs e)
        {
            // Switching the view model's step back to Methods shows the method list again.
            _viewModel.CurrentAudioSelectionStep = AudioSelectionStep.Methods;
        }

        /// <summary>
        /// Give user the possibility to help Tormera by reporting a problem.
        /// </summary>
        private void linkReportProblem_Click(object sender, RoutedEventArgs e)
        {
            ((CommonAudioVideoDataModel)this._dataModel).giveFeedback();
        }

        /// <summary>
        /// Handler for Last Method Buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LastMethod_Click(object sender, RoutedEventArgs e)
        {
            // Buttons in the last-method list carry their CaptureSessionInfo as DataContext; any
            // other sender only closes the popup.
            if (sender is Button)
            {
                CaptureSessionInfo method = (sender as Button).DataContext as CaptureSessionInfo;
                if (method != null)
                {
                    StartSession(method);
                }
            }

            this.IsOpen = false;
        }

        /// <summary>
        /// Handler for a selected site hint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SiteHintControl_SiteHintSelected(object sender, RoutedEventArgs e)
        {
            // The routed event's OriginalSource carries the chosen CaptureSessionInfo rather than
            // a UI element.
            CaptureSessionInfo sessionInfo = e.OriginalSource as CaptureSessionInfo;

            if (sessionInfo != null)
            {
                // For this one site key, compared after ToLower, the session starts only if the
                // legal warning returns true; any other site starts directly. SiteSourceKey must
                // be non-null here.
                if ((sessionInfo.SiteSourceKey.ToLower() == "youtube.com") && (UserConfirmationDialogsManager.showLegalWarning4SaveMusic() == false))
                {
                    // do nothing
                }
                else
                {
                    StartSession(sessionInfo);
                }
            }

            this.IsOpen = false;
        }

        /// <summary>
        /// Handler for "Weitere Seiten" button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showMoreSites_Click(object sender, RoutedEventArgs e)
        {
            // Only the site list is expanded; the popup stays open, unlike the start handlers.
            this._viewModel.Sites.ShowAllSites();
        }
    }
}
