/*
 * Shows a modal settings dialog for wishlist jobs, with its controls bound to a
 * WishlistJobSettingsDialogDataModel that is validated and saved to the registry when OK is
 * pressed. The constructor fills the combo box choices and refreshes the station and website
 * counts. These counts refresh again after the user edits stations or plugins in child dialogs.
 * Opening from the options screen goes through the static helper, which builds and initializes the
 * model first. A value converter maps between integer settings and combo box text, with -1 meaning
 * unlimited, and a subclass supplies a parameterless model with fixed sample values.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using BelsaTra.RSControls;
using BelsaTra.Utils;


using TormeraComponents;
using TormeraComponents.AutoRipContext;
using TormeraComponents.TormeraServerAPI;

using ManagedConfig;
using ManagedInterfaces;


namespace CytaRo
{
    using rs = GUIUtils;

    /// <summary>
    /// Interaction logic for WishlistJobSettingsDialog.xaml
    /// </summary>
    public partial class WishlistJobSettingsDialog : WPFWindow
    {
        #region static method

        /// <summary>
        /// Builds a fresh model with visualMode off, initializes it, and shows the dialog modally;
        /// the call blocks until the dialog closes, and any saving happens inside the dialog on OK.
        /// </summary>
        public static void showJobSettingsDialogFromOptions(ITormeraInterfaces ai)
        {
            WishlistJobSettingsDialogDataModel dmFromOptions = new WishlistJobSettingsDialogDataModel(visualMode: false);

            dmFromOptions.initJobSettingsDataModel(init: true);

            var dialog = new WishlistJobSettingsDialog(dmFromOptions, ai);
            dialog.ShowDialog();
        }

        #endregion

        #region properties

        /// <summary>
        /// Set once in the constructor and shared by every handler; the buttons and count updates
        /// read and write settings through it.
        /// </summary>
        private WishlistJobSettingsDialogDataModel dataModel = null;
        private ITormeraKernel tormeraKernel = null;
        private IAutoRipConfig autoRipConfig = null;

        #endregion

        #region construction / destruction / initialziation

        /// <summary>
        /// Order matters here: InitializeComponent must run before the named combo boxes are
        /// filled, and both the kernel and the data model must be in place before the two count
        /// updates at the end, which read the kernel and write into the model.
        /// </summary>
        public WishlistJobSettingsDialog(WishlistJobSettingsDialogDataModel dm, ITormeraInterfaces tormeraInterfaces)
        {
            this.Owner = Application.Current.MainWindow;

            tormeraKernel = tormeraInterfaces.getTormeraKernel();
            autoRipConfig = RSConfigWrapper.Instance.getAutoRipConfig();

            InitializeComponent();

            this.DataContext = dataModel = dm;

            // The plugin footer text binds to the shared plugins view model rather than to this
            // dialog's data model.
            pluginsFooterStateTextBlock.DataContext = PluginDialogsManager.Instance.GetPluginsViewModel();

            // Held as strings so the last entry can be the localized unlimited label next to the
            // numeric choices.
            comboBoxMaxVersionsPerSong.ItemsSource = new List<string> {
                                                        "1",
                                                        "2",
                                                        "3",
                                                        "4",
                                                        "5",
                                                        "6",
                                                        "7",
                                                        "8",
                                                        "9",
                                                        "10",
                                                        "25",
                                                        "50",
                                                        rs.GetStringResource("UnlimitedMaxVersionsPerSong", Resources) 
                                                };

            comboBoxMaxFilesPerArtist.ItemsSource = new List<int> { 1, 2, 3, 5, 7, 10, 15, 20, 30, 50, 75, 100, 150, 200, 300, 500, 750, 1000 };
            comboBoxMaxParallelFulfilledWishes.ItemsSource = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            comboBoxAutoStop_FilesCount.ItemsSource = new List<int> { 1, 2, 3, 5, 7, 10, 15, 20, 30, 50, 75, 100, 150, 200, 300, 500, 750, 1000 };
            // Each entry pairs the raw minute count, kept in IntValue, with the formatted time
            // span shown to the user, so 1440 is stored as 1440 while its text comes from
            // getFormattedTimeSpan.
            comboBoxAutoStop_Duration.ItemsSource = new List<int> { 1, 2, 3, 10, 15, 20, 30, 45, 60, 90, 120, 180, 300, 480, 720, 960, 1440 }
                .Select(minutes => new ComboBoxItem(minutes, TranslatableStrings.Instance.getFormattedTimeSpan(minutes))).ToList();

            // Amounts are megabytes, so 1024 is one gigabyte and 30720 is thirty; the formatter is
            // told so through isMegabytes.
            comboBoxAutoStop_DataAmount.ItemsSource = new List<int> { 10, 20, 30, 50, 75, 100, 150, 200, 300, 500, 750, 1024, 1536, 2048, 3072, 5120, 7680, 10240, 15360, 20480, 30720 }
                .Select(megabytes => new ComboBoxItem(megabytes, TranslatableStrings.Instance.getFormattedAmountLimit(megabytes, isMegabytes: true))).ToList();

            updateStationsCount();
            updateWebsitesCount();
        }

        #endregion

        #region event handlers

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            exitDialog(true);
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            exitDialog(false);
        }

        /// <summary>
        /// With ok false the dialog closes without saving. With ok true two checks run in order.
        /// First, audio-only wishes need at least one source, radio or websites. Second, an
        /// autostop by duration must end in the future. A failure selects the tab holding the
        /// offending setting, shows a message and returns without closing. Only when both checks
        /// pass are the settings saved. Assigning DialogResult closes the modal window and becomes
        /// the value ShowDialog returns.
        /// </summary>
        private void exitDialog(bool ok)
        {
            if (ok)
            {
                //if audio wishes are selected but no radio stations were specified
                var audioNotSelected = dataModel.IsMediaType_AudioOnly && !dataModel.EnableRecordAudioFromRadioStations && !dataModel.EnableRecordAudioFromMusicWebsites;

                if (audioNotSelected)
                {
                    TabItem_sourcesAndSettings.IsSelected = true;
                    MessageBox.Show(this, rs.GetStringResource("Message_SelectRadioOrWebsite", Resources), Title, MessageBoxButton.OK);
                    return;
                }

                //if autostop is selected and stop time has passed already
                var wrongStopTime = dataModel.IsAutostopWishlistFulfillingEnabled 
                                 && dataModel.CurrentAutostopMethod == WishlistAutostopType.Duration 
                                 && dataModel.AutostopEndTime < DateTime.Now;

                if (wrongStopTime)
                {
                    TabItem_recordingJob.IsSelected = true;
                    MessageBox.Show(this, rs.GetStringResource("Message_WrongAutostopEndTime", Resources), Title, MessageBoxButton.OK);
                    return;
                }
                
                dataModel.saveToRegistry();
            }

            DialogResult = ok;
        }

        private void buttonResetToDefaultWishSettings_Click(object sender, RoutedEventArgs e)
        {
            TaskDialogInterop.TaskDialogSimpleResult messageBoxResult = 
                TaskDialogInterop.TaskDialog.Show(
                    new TaskDialogInterop.TaskDialog.CombinedMainInstructionAndContent(rs.GetStringResource("WarningMessage_ResetToDefaults", Resources)),
                    TaskDialogInterop.TaskDialogCommonButtons.YesNo,
                    TaskDialogInterop.VistaTaskDialogIcon.Warning);

            if(messageBoxResult == TaskDialogInterop.TaskDialogSimpleResult.Yes)
            {
                dataModel.resetToDefault(true);
            }
        }

        private void buttonSettingsModeSwitch_Click(object sender, RoutedEventArgs e)
        {
            // Leaving simple mode needs no confirmation. Entering it first asks whether to
            // continue, but only when simple mode would force some current values. On Yes, or when
            // nothing is affected, the format tab is selected, the model is reset with
            // resetToDefault(false) and simple mode is turned on; on No nothing changes.
            if(dataModel.IsSimpleSettingsMode)
            {
                dataModel.IsSimpleSettingsMode = false;
            }
            else
            {
                bool exit = true;

                //show dialog if some of the settings got a forced value due to simple settings
                if(dataModel.checkIfSimpleSettingsModeAffectsValues())
                {
                    exit = (TaskDialogInterop.TaskDialogSimpleResult.Yes == TaskDialogInterop.TaskDialog.Show(
                        new TaskDialogInterop.TaskDialog.CombinedMainInstructionAndContent(rs.GetStringResource("WarningMessage_SimpleSettingsMode", Resources)),
                        TaskDialogInterop.TaskDialogCommonButtons.YesNo,
                        TaskDialogInterop.VistaTaskDialogIcon.Warning));
                }

                if (exit)
                {
                    TabItem_formatAndVersions.IsSelected = true;

                    dataModel.resetToDefault(false);
                    dataModel.IsSimpleSettingsMode = true;
                }
            }
        }

        private void manageStationsButton_Click(object sender, RoutedEventArgs e)
        {
            // The child dialog works on a new WishesStationsQualityInfos built from the current
            // data, and only on OK is that object assigned back to the model and the station count
            // refreshed.
            WishesStationsQualityInfos savedStationSettings = new WishesStationsQualityInfos(dataModel.RadioStationsQualityData);

            ManageStationsDialog dlg = new ManageStationsDialog(savedStationSettings, this);
            if (dlg.ShowDialog() == true)
            {
                dataModel.RadioStationsQualityData = savedStationSettings;
                updateStationsCount();
            }
        }

        private void updateStationsCount()
        {
            // Asks the server how many stations pass the wish-hunting filter built from the
            // current station settings; a null response, or one that is not a StreamCount, gives a
            // count of 0.
            var filteredCount = ((TormeraServerBaseAPI)RadioAPI.Count(QueryBuilder.GetWishHuntingFilterParams(dataModel.RadioStationsQualityData))).Request()
                                                                                                        as jData.broadcast.radio.StreamCount;

            dataModel.StationsCount = filteredCount?.filtered_count ?? 0;
        }

        private void filterBySongButton_Click(object sender, RoutedEventArgs e)
        {
            RadioAndWishesFilterDataModel savedRawDataModel = new RadioAndWishesFilterDataModel(autoRipConfig, false);

            var dlg = new RadioAndWishesFilterDialog(savedRawDataModel, tormeraKernel, this);
            // On OK only the reviewed-tracks flag is taken back into the model, and it is read
            // from PostProcessingConfig rather than from the filter dialog's model.
            if (dlg.ShowDialog() == true)
            {
                dataModel.DontLoadNewVersionsOfReviewedTracks = PostProcessingConfig.Instance.FilterTheNewCopiesOfReviewed;
            }
        }

        private void manageWebsitesButton_Click(object sender, RoutedEventArgs e)
        {
            // When opened from the options screen, the user is asked whether to save, the plugin
            // options open without an owner, and exitDialog then runs with that answer, so a Yes
            // that fails validation leaves this dialog open. Otherwise the plugin options open
            // owned by this dialog and the website count is refreshed afterwards.
            if (dataModel.IsOpenedFromOptions)
            {
                string content = "This dialog will be closed. Save current settings?";
                // The English text is a fallback used only when the resource key is absent.
                if (Resources.Contains("Message_SaveDataBeforeReturningToOptionsDialog"))
                    content = rs.GetStringResource("Message_SaveDataBeforeReturningToOptionsDialog", Resources);

                bool result = MessageBoxResult.Yes == MessageBox.Show(this, content, Title, MessageBoxButton.YesNo);
                openPluginOptionsDialog(null);
                exitDialog(result);
            }
            else
            {
                openPluginOptionsDialog(this);
                updateWebsitesCount();
            }
        }

        private void openPluginOptionsDialog(Window window)
        {
            // When no opener has been assigned, the call does nothing.
            if (TormeraOptionsDialogHelper.OpenSearchPluginsOptionsDialog != null)
            {
                TormeraOptionsDialogHelper.OpenSearchPluginsOptionsDialog(window);
            }
        }

        private void updateWebsitesCount()
        {
            dataModel.WebsitesCount = tormeraKernel.getSelectedSearchPluginsCount();
        }

        private void resetSupressedResultsButton_Click(object sender, RoutedEventArgs e)
        {
            // Which results are cleared depends on the audio-only flag passed along.
            ClipIdFilter.Instance.clearResults(dataModel.IsMediaType_AudioOnly);
        }

        private void footerLinkPluginsState_Click(object sender, RoutedEventArgs e)
        {
            PluginsViewModel viewModel = PluginDialogsManager.Instance.GetPluginsViewModel();

            // If the footer reports a plugin under investigation, that plugin's connect dialog
            // opens and its config is saved. Otherwise the search-results survey opens, and
            // choosing plugins there opens the music websites options page. In both cases the
            // local plugins are analyzed again afterwards, provided the view model exists and is
            // initialized.
            if ((viewModel != null) && viewModel.IsInitialized
                && viewModel.FooterPluginsViewModel.FooterModel.FooterState 
                        == CytaRo.PluginDialogs.Model.PluginFooterState.PLUGIN_UNDER_INVESTIGATION)
            {
                PluginDialogsManager.Instance.ShowPluginDialogsContainer(viewModel.FooterPluginsViewModel.FooterModel.PluginUnderInvestigation, 
                                                                                                                isConnectDialog: true);
                viewModel.BusinessLogicBridge.SavePluginConfig(viewModel.FooterPluginsViewModel.FooterModel.PluginUnderInvestigation.GetPluginId());
            }
            else
            {
                AreYouSatisfiedWithSearchResults dlg = new AreYouSatisfiedWithSearchResults();
                dlg.ShowDialog();

                if (dlg.ButtonClicked == AreYouSatisfiedWithSearchResults.UserChoice.UserPlugins)
                {
                    TormeraOptionsDialogHelper.openOptionsDialog(EOptionsPages.eOptionsPageMusicWebsites);
                }
            }

            if ((viewModel != null) && viewModel.IsInitialized)
            {
                viewModel.FooterPluginsViewModel.AnalizeLocalPlugins(true);
            }
        }
        #endregion

        #region subclasses

        /// <summary>
        /// Pairs the raw number stored for a setting with the text shown in the list; used by the
        /// duration and data amount combo boxes.
        /// </summary>
        private class ComboBoxItem
        {
            public ComboBoxItem(int value, string text)
            {
                IntValue = value;
                DisplayText = text;
            }

            public int IntValue { get; private set; }

            public string DisplayText { get; private set; }
        }

        #endregion
    }

    #region subclasses

    /// <summary>
    /// Uses -1 for unlimited. Convert turns an int into its digits, and anything else, including -1
    /// or a non-int, into UnlimitedText. ConvertBack maps UnlimitedText back to -1 and parses any
    /// other text, so "25" gives 25, while text that does not parse, or null, gives 0, the value
    /// TryParse leaves on failure.
    /// </summary>
    public class ComboBoxWithIntValuesConverter : IValueConverter
    {
        public string UnlimitedText {get; set;}

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int maxFilesPerArtist = -1;

            if (value is int)
            {
                maxFilesPerArtist = (int)value;
            }

            return (maxFilesPerArtist != -1) ? maxFilesPerArtist.ToString() : UnlimitedText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int maxFilesPerArtist = -1;

            string svalue = value as string;
            if (string.CompareOrdinal(svalue, UnlimitedText) != 0)
            {
                int.TryParse(value as string, out maxFilesPerArtist);
            }

            return maxFilesPerArtist;
        }

    }

    /// <summary>
    /// Supplies a parameterless model with fixed values: audio only, radio and website sources
    /// mixed, artist details shown, and autostop by duration enabled. designMode is set before
    /// initJobSettingsDataModel runs with init false.
    /// </summary>
    public class WishlistJobSettingsDialogDataModel_DesignMode : WishlistJobSettingsDialogDataModel
    {
        public WishlistJobSettingsDialogDataModel_DesignMode() : base(visualMode: false)
        {
            designMode = true;
            base.initJobSettingsDataModel(init: false);

            base.IsTormeraOne = true;
            base.WishJobMediaType = MediaTypes.MT_AudioOnly;
            base.EnableRecordAudioFromRadioStations = true;
            base.EnableRecordAudioFromMusicWebsites = true;
            base.CombineSourcesMethod = WishlistCombineSourcesMethodType.Mix;

            base.ShowArtistWishesDetails = true;

            base.IsAutostopWishlistFulfillingEnabled = true;
            base.CurrentAutostopMethod = WishlistAutostopType.Duration;

        }
    }


    #endregion

}
