/*
 * Drives the television channels options page. The code-behind forwards a country change and a
 * level button click to the view model. The view model fetches the channel groups for the selected
 * country from the server, wraps each one with a MaxLevel value linked to the group, and registers
 * those values with the base page. Changes to the level or to the duration filter are reported
 * through a static refresh action that the page shares with other code.
 */
using TormeraComponents;
using CytaRo.MediaManager.DeviceConfig;
using ManagedInterfaces;
using BelsaTra.RSControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static TormeraComponents.TormeraServerAPI.TVProgramsAPI;
using static TormeraComponents.TvGroupLevels;

namespace CytaRo.Options
{
    /// <summary>
    /// Interaktionslogik für Page_TelevisionChannels.xaml
    /// </summary>
    public partial class Page_TelevisionChannels : PageBase
    {
        public Page_TelevisionChannels()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If DataContext is not a Page_TelevisionChannelsVm, this is null, and both handlers below
        /// throw NullReferenceException.
        /// </summary>
        private Page_TelevisionChannelsVm Vm => DataContext as Page_TelevisionChannelsVm;

        private void CountryComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Vm.onCountrySelectionChanged();
        }

        private void buttonLevel_Click(object sender, RoutedEventArgs e)
        {
            // The pattern match skips clicks whose sender or DataContext is not a channel group.
            if ((sender as FrameworkElement)?.DataContext is TvGroupAvailabilitiesVm group)
            {
                // Tag is unboxed to TvGroupLevels, so it must hold a value of that enum. Any other
                // Tag throws InvalidCastException.
                Vm.switchMaxLevel(group, (TvGroupLevels)(sender as FrameworkElement).Tag);
            }
        }
    }


    #region class TvGroupAvailabilitiesVm

    public class TvGroupAvailabilitiesVm
    {
        public TvGroupAvailabilitiesVm(TvGroupAvailabilities group)
        {
            ChannelsGroup = group;
            // MaxLevel starts from the group's shown level, with the literal _ANY as its second
            // argument. Its change callback is the group's own setMaxLevel, so edits flow straight
            // back into the group.
            MaxLevel = new ResettableValue<TvGroupLevels>(group.maxLevelShown, TvGroupLevels._ANY,
                group.setMaxLevel);
        }

        public ResettableValue<TvGroupLevels> MaxLevel { get; set; }

        public TvGroupAvailabilities ChannelsGroup { get; }
    }
    #endregion class TvGroupAvailabilitiesVm





    public class Page_TelevisionChannelsVm : PageBaseVm
    {
        #region members
        private List<TvGroupAvailabilitiesVm> currentCountryAvailabilities = new List<TvGroupAvailabilitiesVm>();

        /// <summary>
        /// This is static, so every page instance invokes the same delegate. A level switch passes
        /// the selected country code and false; a duration filter change passes null and true. When
        /// the delegate is unset, the null-conditional calls do nothing.
        /// </summary>
        public static Action<string, bool> refreshCurrentTvViewAction;


        private bool showChannelGroups;

        private string selectedCountryCode;
        #endregion


        #region Constructor
        public Page_TelevisionChannelsVm()
        {
            // The duration filter values are built in the constructor. The country data waits for
            // OnLoadSettings.
            UseMinimalDurationFilter = new ResettableValue<bool>(
                ManagedConfig.TVProgramsConfig.Instance.UseMinimalDurationFilter, true, onUseMinimalDurationFilterChanged);

            MinimalDuration = new ResettableValue<int>(
                ManagedConfig.TVProgramsConfig.Instance.MinimalDuration, 5, onMinimalDurationChanged);
        }
        #endregion



        #region Public
        public void switchMaxLevel(TvGroupAvailabilitiesVm tvGroup, TvGroupLevels level)
        {
            // onSwitchMaxLevelOnOff returns the resulting level, and that level is stored back
            // into the wrapper.
            tvGroup.MaxLevel.Value = tvGroup.ChannelsGroup.onSwitchMaxLevelOnOff(level);
            refreshCurrentTvViewAction?.Invoke(SelectedCountryCode, false);
        }
        #endregion




        #region Properties
        public ResettableValue<bool> UseMinimalDurationFilter { get; set; }
        public ResettableValue<int> MinimalDuration { get; set; }

        private void onUseMinimalDurationFilterChanged(bool value)
        {
            // Writing and refreshing happen only on a real change, so repeating the current value
            // triggers no refresh.
            if (ManagedConfig.TVProgramsConfig.Instance.UseMinimalDurationFilter != value)
            {
                ManagedConfig.TVProgramsConfig.Instance.UseMinimalDurationFilter = value;
                refreshCurrentTvViewAction?.Invoke(null, true);
            }
        }

        private void onMinimalDurationChanged(int value)
        {
            if (ManagedConfig.TVProgramsConfig.Instance.MinimalDuration != value)
            {
                ManagedConfig.TVProgramsConfig.Instance.MinimalDuration = value;
                refreshCurrentTvViewAction?.Invoke(null, true);
            }
        }


        public override void OnLoadSettings()
        {
            initCountryCodes();
        }

        /// <summary>
        /// This is async void, so OnLoadSettings returns before the countries are loaded. A country
        /// is selected only when at least one country is available; a null CurrentTvCountry gives a
        /// null code.
        /// </summary>
        private async void initCountryCodes()
        {
            await InitCountrySettings();

            if (TvCountries.Instance.AvailableCountries.Count > 0)
            {
                string countryCode = TvCountries.Instance.CurrentTvCountry?.CountryCode;
                SelectedCountryCode = countryCode;
            }
        }


        /// <summary>
        /// Hides the list and drops the old groups' MaxLevel values before fetching, so stale
        /// groups never stay registered while the request runs.
        /// </summary>
        public async void onCountrySelectionChanged()
        {
            ShowChannelGroups = false;
            removeResetableValues(ChannelGroups.Select((g) => g.MaxLevel));
            ChannelGroups.Clear();

            string requestedCountryCode = SelectedCountryCode;
            List<TvGroupAvailabilities> availabilities = await TormeraComponents.TormeraServerAPI.TVProgramsAPI.getAvailabilities(requestedCountryCode);
            // If the selection changed during the await, the result is discarded. For example, if
            // A is picked and then B before A's reply arrives, A's reply returns here and only B's
            // reply is shown.
            if (requestedCountryCode != SelectedCountryCode)
            {
                return;
            }
            // Each group is stamped with the country it was fetched for before it is wrapped.
            availabilities.ForEach((group) => group.countryCode = requestedCountryCode);
            ChannelGroups = availabilities.Select((group) => new TvGroupAvailabilitiesVm(group)).ToList();

            addResetableValues(ChannelGroups.Select((g) => g.MaxLevel));
            // An empty reply leaves the list hidden.
            ShowChannelGroups = availabilities.Count > 0;
        }


        public bool ShowChannelGroups
        {
            get => showChannelGroups;
            set => SetAndNotify(ref showChannelGroups, value);
        }

        public string SelectedCountryCode
        {
            get => selectedCountryCode;
            set => SetAndNotify(ref selectedCountryCode, value);
        }

        /// <summary>
        /// The setter raises the notification by hand, but Clear() in onCountrySelectionChanged
        /// changes the list in place without one.
        /// </summary>
        public List<TvGroupAvailabilitiesVm> ChannelGroups
        {
            get => currentCountryAvailabilities;
            set
            {
                currentCountryAvailabilities = value;
                Notify(nameof(ChannelGroups));
            }
        }
        #endregion
    }
}
