/*
 * Shows an advertising notice built from a format string chosen by the View property (Music or
 * Broadcast) and filled with the "other" phone-type string. The static constructor runs once for
 * the type. It registers View with a callback that rebuilds Text. It subscribes to the
 * preferred-phone setting so MainWndStatus mirrors whether ads are disabled. When TormeraInfo
 * allows it, it starts an asynchronous device check. The close button writes the disabled value
 * back into that setting.
 */
using TormeraComponents;
using TormeraComponents.TormeraServerAPI;
using BelsaTra.Utils;
using System.Linq;
using ManagedConfig;
using System.Windows.Controls;
using System.Windows;
using System;

namespace CytaRo.Common
{
    public partial class AdvertisingControl : UserControl
    {
        public enum ViewType
        {
            Music,
            Broadcast
        }

        /// <summary>
        /// Value of UserPreferredPhoneForAds that this control both writes and reads as the
        /// ads-disabled state.
        /// </summary>
        private const int PhoneTypeDisabled = 3;

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AdvertisingControl));
        public static readonly DependencyProperty ViewProperty;

        public string Text
        {
            get { return (String)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ViewType View
        {
            get { return (ViewType)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        static AdvertisingControl()
        {
            // Default is Music; the change callback rebuilds Text every time View changes after
            // construction.
            ViewProperty = DependencyProperty.Register("View", typeof(ViewType), typeof(AdvertisingControl), new PropertyMetadata(ViewType.Music, (d, e) => (d as AdvertisingControl).RefrestText()));
            try
            {
                ManagedConfig.CommonConfig.UserPreferredPhoneForAdsProperty.IfChanged(checkUserPreferredPhoneForAdsSetting);
                // Runs once immediately so the status flag matches the stored setting before any
                // change arrives.
                checkUserPreferredPhoneForAdsSetting();
                if (TormeraInfo.Instance.IsAdvertisingControlAllowed)
                {
                    checkForDevicesWithTormera();
                }
            }
            catch (Exception)
            {
            }
        }

        public AdvertisingControl()
        {
            InitializeComponent();
            RefrestText();
        }

        private void RefrestText()
        {
            bool music = this.View == ViewType.Music;
            string descriptionSource = GUIUtils.GetStringResource(music ? "AdvertisingControl_Music_Text_StringFormat" : "AdvertisingControl_Broadcast_Text_StringFormat");
            Text = string.Format(descriptionSource, GUIUtils.GetStringResource("AdvertisingControl_PhoneType_Other"));
        }

        private static void checkUserPreferredPhoneForAdsSetting()
        {
            MainWndStatus.Instance.AdvertisingDisabledbyUser = ManagedConfig.CommonConfig.Instance.UserPreferredPhoneForAds == PhoneTypeDisabled;
        }

        private void XButton_Click(object sender, RoutedEventArgs e)
        {
            ManagedConfig.CommonConfig.Instance.UserPreferredPhoneForAds = PhoneTypeDisabled;
        }

        private static async void checkForDevicesWithTormera()
        {
            UserAPI.UserDevices devices = await UserAPI.getUserDevicesAsync();
            // True when at least one returned device is not Windows; an empty device list gives
            // false.
            MainWndStatus.Instance.TormeraDeviceDetected = devices.devices.Any(d => !d.IsWindows);
        }

        private void AdvertisingControlPopup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var control = sender as AdvertisingControlPopup;
            // Returns the popup to its first step on every visibility change, whether it is being
            // shown or hidden.
            if (control is not null)
                control.IsStepTwo = false;
        }
    }
}
