/*
 * Lets the user choose audio, video and combined (meta) encoding profiles through popup menus that
 * open above three toggle buttons, and ends as a dialog with OK or Cancel. The three converters
 * turn icon-name strings into integer image indices for bound item templates, and any name they do
 * not know gives 0. Each button works in two steps. The preview mouse-down handler builds its
 * popup on first use and opens it with StaysOpen set. The mouse-up handler then releases capture
 * and clears StaysOpen, so a later click outside closes the popup. setDataModel must run first,
 * because both profile buttons open nothing while the model is null, and the isAudio flag lets the
 * one shared Closed handler tell the two profile menus apart.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Input;

using EncodingProfiles;

using TormeraComponents;
using BelsaTra.RSControls;
using BelsaTra.MvvmUtils;
using System.Windows.Media.Effects;

namespace CytaRo
{
    // --------------------------------------------------------
    #region Converter classes
    // --------------------------------------------------------

    public class IconNameToMetaProfileImageIndexConverter : IValueConverter
    {
        /// <summary>
        /// Compares the name against fixed strings with ordinal, case-sensitive equality and
        /// returns a boxed int. Null, empty and unlisted names all give 0, so "dvd_video" gives 4
        /// while "DVD_video" gives 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null here, so it also maps to 0.
            string image = value as string;

            if (String.IsNullOrEmpty(image)) return 0;
            if (image == "universal_pc_video") return 1;
            if (image == "universal_smartphone_video") return 2;
            if (image == "windows_media_video") return 3;
            if (image == "dvd_video") return 4;
            if (image == "apple_video") return 5;
            if (image == "old_smartphone_video") return 6;

            return 0;
        }

        /// <summary>
        /// Conversion runs one way only: this throws, so a binding that pushes a target value back
        /// through the converter fails.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Same scheme as the meta-profile converter, but for profile categories. Several names share
    /// one index, such as the three names tested together for 6 and the four tested together for
    /// 22. "custom_audio" returns 0, just like an unknown name.
    /// </summary>
    public class IconNameToProfileCategoryImageIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string image = value as string;

            if (String.IsNullOrEmpty(image)) return 0;
            if (image == "custom_audio") return 0;
            if (image == "flac") return 1;
            if (image == "m4a") return 2;
            if (image == "mp3") return 3;
            if (image == "ogg") return 4;
            if (image == "wav") return 5;
            if (image == "wma" || image == "wmv7" || image == "wmv9") return 6;
            if (image == "amazon") return 7;
            if (image == "android") return 8;
            if (image == "apple") return 9;
            if (image == "blackberry") return 10;
            if (image == "xvid") return 11;
            if (image == "gaminghardware") return 12;
            if (image == "htc") return 13;
            if (image == "lg") return 14;
            if (image == "nokia") return 15;
            if (image == "samsung") return 16;
            if (image == "sony") return 17;
            if (image == "videomp3player") return 18;
            if (image == "win_mobile") return 19;
            if (image == "webm") return 20;
            if (image == "custom_video") return 21;
            if (image == "avi-h264" || image == "mpeg4-h264" ||
                image == "mpeg4" || image == "pc-mpeg4") return 22;
            if (image == "3gp-h264" || image == "3gp") return 23;
            if (image == "aac") return 24;
            if (image == "aiff") return 25;
            if (image == "au") return 26;
            if (image == "caf") return 27;
            if (image == "3g2") return 28;
            if (image == "flv") return 29;
            if (image == "mkv") return 30;
            if (image == "mov") return 31;
            if (image == "microsoft") return 33;
            if (image == "huawei") return 34;
            if (image == "oneplus") return 35;
            if (image == "honor") return 36;

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Maps each listed device name to its own index, one name per index from 1 upward, checked top
    /// to bottom in a chain of exact comparisons. Because matches are exact, a name that is the
    /// prefix of a longer one still matches only itself, and anything unlisted gives 0.
    /// </summary>
    public class IconNameToProfileDeviceImageIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string image = value as string;

            if (String.IsNullOrEmpty(image)) return 0;
            if (image == "apple_ipad_pro") return 1;
            if (image == "apple_ipad_4") return 2;
            if (image == "apple_ipad_2") return 3;
            if (image == "apple_iphone_6") return 4;
            if (image == "apple_iphone_6_plus") return 5;
            if (image == "apple_iphone_5") return 6;
            if (image == "apple_ipod_5") return 7;
            if (image == "amazon_kindle_fire_hd_8") return 8;
            if (image == "amazon_kindle_fire_hd_7") return 9;
            if (image == "amazon_kindle_fire_hd") return 10;
            if (image == "amazon_kindle_fire") return 11;
            if (image == "blackberry_priv") return 12;
            if (image == "blackberry_z30") return 13;
            if (image == "blackberry_bold_9900") return 14;
            if (image == "blackberry_bold_9790") return 15;
            if (image == "blackberry_storm_9520") return 16;
            if (image == "blackberry_bold_9000") return 17;
            if (image == "blackberry_curve_9320") return 18;
            if (image == "htc_10") return 19;
            if (image == "htc_one") return 20;
            if (image == "htc_one_x") return 21;
            if (image == "htc_one_s") return 22;
            if (image == "htc_one_v") return 23;
            if (image == "huawei_nexus_6") return 24;
            if (image == "huawei_media_tab") return 25;
            if (image == "huawei_one") return 26;
            if (image == "huawei_lite") return 27;
            if (image == "huawei_ascend") return 28;
            if (image == "huawei_y") return 29;
            if (image == "lg_g4") return 30;
            if (image == "lg_google_nexus_5") return 31;
            if (image == "lg_g") return 32;
            if (image == "lg_optimus_l90") return 33;
            if (image == "lg_optimus_l70") return 34;
            if (image == "lg_optimus_l7") return 35;
            if (image == "nokia_lumia_1520") return 36;
            if (image == "nokia_lumia_1320") return 37;
            if (image == "nokia_lumia_900") return 38;
            if (image == "nokia_c5") return 39;
            if (image == "nokia_e5") return 40;
            if (image == "nokia_c3") return 41;
            if (image == "nokia_other_high_resolution") return 42;
            if (image == "nokia_other_low_resolution") return 43;
            if (image == "microsoft_lumia_950") return 44;
            if (image == "microsoft_lumia_635") return 45;
            if (image == "microsoft_lumia_535") return 46;
            if (image == "microsoft_lumia_435") return 47;
            if (image == "samsung_galaxy_s7") return 48;
            if (image == "samsung_galaxy_tab2") return 49;
            if (image == "samsung_galaxy_tab_a_10") return 50;
            if (image == "samsung_galaxy_s5") return 51;
            if (image == "samsung_galaxy_tab_a_7") return 52;
            if (image == "samsung_galaxy_s3") return 53;
            if (image == "samsung_galaxy_tab_a_9") return 54;
            if (image == "samsung_galaxy_s4") return 55;
            if (image == "samsung_galaxy_s") return 56;
            if (image == "sony_xperia_tablet_z4") return 57;
            if (image == "sony_xperia_tablet_z") return 58;
            if (image == "sony_xperia_z2") return 59;
            if (image == "sony_xperia_tablet_s") return 60;
            if (image == "sony_xperia_ion") return 61;
            if (image == "sony_xperia_e4") return 62;
            if (image == "sony_xperia_j") return 63;
            if (image == "sony_xperia_e") return 64;
            if (image == "android_alcatel_idol") return 65;
            if (image == "android_asus_padfone_a86") return 66;
            if (image == "android_asus_padfone") return 67;
            if (image == "android_huawei_ascend_g5xx") return 68;
            if (image == "android_huawei_ascend_g330") return 69;
            if (image == "android_acer_liquid_z3") return 70;
            if (image == "android_huawei_boulder") return 71;
            if (image == "android_tab_acer_a7xx") return 72;
            if (image == "android_tab_acer_iconia_w3") return 73;
            if (image == "android_tab_acer_iconia_a1") return 74;
            if (image == "android_tab_acer_iconia_b1") return 75;
            if (image == "android_tab_archos_arnova_8") return 76;
            if (image == "android_tab_archos_arnova_7") return 77;
            if (image == "dvdplayer_xvid") return 78;
            if (image == "dvdpalyer_h264") return 79;
            if (image == "windows_tab_surface_pro") return 80;
            if (image == "windows_tab_surface_3") return 81;
            if (image == "windows_tab_mate_book") return 82;
            if (image == "windows_tab_chuwi_hi8") return 83;
            if (image == "windows_tab_panasonic_tough_pad") return 84;
            if (image == "windows_tab_acer_iconia") return 85;
            if (image == "windows_tab_acer_w500") return 86;
            if (image == "sony_ps4_sd") return 87;
            if (image == "sony_ps4_hd") return 88;
            if (image == "xbox_sd") return 89;
            if (image == "xbox_hd") return 90;
            if (image == "video_player_samung_galaxy_s") return 91;
            if (image == "video_player_samung_galaxy_player") return 92;
            if (image == "video_player_samung_yp") return 93;
            if (image == "video_player_archos_2_vision") return 94;
            if (image == "video_player_sony_walkman") return 95;
            if (image == "video_player_high_resolution") return 96;
            if (image == "video_player_low_resolution") return 97;
            if (image == "video_player_lower_resolution") return 98;
            if (image == "video_player_old") return 99;
            if (image == "video_player_legacy") return 100;
            if (image == "samsung_galaxy_s9") return 101;
            if (image == "samsung_galaxy_tab4") return 102;
            if (image == "htc_desire_12") return 103;
            if (image == "honor_v10") return 104;
            if (image == "android_pixel2") return 105;
            if (image == "huawei_mate_10") return 106;
            if (image == "huawei_p20") return 107;
            if (image == "huawei_media_m5") return 108;
            if (image == "lg_g7") return 109;
            if (image == "lg_q7") return 110;
            if (image == "apple_iphone_x") return 111;
            if (image == "nokia_7") return 112;
            if (image == "oneplus_5") return 113;
            if (image == "oneplus_6") return 114;
            if (image == "sony_xperia_xa2") return 115;
            if (image == "sony_xperia_xz3") return 116;

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    #endregion

    /// <summary>
    /// Interaction logic for ChangeEncodingProfile.xaml
    /// </summary>
    public partial class ChangeEncodingProfile : WPFWindow
    {
        // --------------------------------------
        MetaProfilesMenu metaMenu;
        /// <summary>
        /// Audio and video each get their own popup, created on the first press of their button and
        /// then reused. Unlike metaMenu, nothing resets these to null when they close.
        /// </summary>
        EncodingProfilesMenu profilesMenuAudio;
        EncodingProfilesMenu profilesMenuVideo;
        /// <summary>
        /// Group-state snapshots are read back from each menu just before it reopens and handed to
        /// SetStateOfGroups. They stay null until that menu has been opened once, so the very first
        /// open passes null.
        /// </summary>
        Dictionary<String, bool> stateOfProfileGroupsAudio;
        Dictionary<String, bool> stateOfProfileGroupsVideo;
        /// <summary>
        /// Records which profile menu was opened last. Both menus share profilesMenu_Closed, which
        /// reads this flag to know which button to uncheck.
        /// </summary>
        bool isAudio = false;
        //
        EncodingProfilesDataModel dataModel = null;

        public ChangeEncodingProfile()
        {
            InitializeComponent();

            // attach event handler (not attached in XAML because the behaviour shall not depend on internal logic
            buttonMetaProfiles.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(buttonMetaProfiles_PreviewMouseLeftButtonDown);
            buttonMetaProfiles.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(buttonMetaProfiles_PreviewMouseLeftButtonUp);
            buttonAudioProfiles.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(buttonAudioProfiles_PreviewMouseLeftButtonDown);
            buttonAudioProfiles.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(buttonAudioProfiles_PreviewMouseLeftButtonUp);
            buttonVideoProfiles.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(buttonVideoProfiles_PreviewMouseLeftButtonDown);
            buttonVideoProfiles.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(buttonVideoProfiles_PreviewMouseLeftButtonUp);
            buttonSaveMetaProfiles.Click += new RoutedEventHandler(buttonSaveMetaProfiles_Click);
        }

        /// <summary>
        /// Clearing metaMenu makes the next press build a fresh MetaProfilesMenu, so this popup,
        /// unlike the profile menus, is not reused after it closes.
        /// </summary>
        private void metaMenu_Closed(Object sender, EventArgs e)
        {
            buttonMetaProfiles.IsChecked = false;
            metaMenu = null;
        }

        /// <summary>
        /// Second half of the press: the popup was opened with StaysOpen during mouse-down, and
        /// clearing it now lets the next click outside close it.
        /// </summary>
        private void buttonMetaProfiles_PreviewMouseLeftButtonUp(Object sender, MouseButtonEventArgs e)
        {
            buttonMetaProfiles.ReleaseMouseCapture();

            // The null check covers a release when no menu exists, for example after
            // metaMenu_Closed has already cleared it.
            if (metaMenu != null) metaMenu.StaysOpen = false;
        }

        private void buttonMetaProfiles_PreviewMouseLeftButtonDown(Object sender, MouseButtonEventArgs e)
        {
            if (metaMenu == null)
            {
                metaMenu = new MetaProfilesMenu();
                metaMenu.PlacementTarget = buttonMetaProfiles;
                metaMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                metaMenu.Closed += new EventHandler(metaMenu_Closed);
            }

            // Width is copied on every open, so the popup keeps matching the button even if the
            // button was resized after the popup was built.
            metaMenu.Width = buttonMetaProfiles.ActualWidth;
            metaMenu.StaysOpen = true;

            metaMenu.OpenMetaProfilesMenu();
            buttonMetaProfiles.IsChecked = true;
            // Marking the preview event handled keeps the button from processing the press itself.
            // IsChecked is therefore driven only by these handlers and the Closed handler.
            e.Handled = true;
        }

        /// <summary>
        /// Shared by both profile menus; isAudio names the one that just closed, and its button is
        /// unchecked. If the pointer is right over the other profile button at that moment, the
        /// close is treated as a press on that button and the other menu opens at once.
        /// </summary>
        private void profilesMenu_Closed(Object sender, EventArgs e)
        {
            if (isAudio)
            {
                buttonAudioProfiles.IsChecked = false;

                if (buttonVideoProfiles.IsMouseDirectlyOver)
                {
                    // Called directly with new event args that carry no RoutedEvent, so the
                    // handler skips setting Handled on them.
                    buttonVideoProfiles_PreviewMouseLeftButtonDown(buttonVideoProfiles,
                         new MouseButtonEventArgs(Mouse.PrimaryDevice,
                                                     (int)System.DateTime.Now.TimeOfDay.Ticks,
                                                     MouseButton.Left));
                }
            }
            else
            {
                buttonVideoProfiles.IsChecked = false;

                if (buttonAudioProfiles.IsMouseDirectlyOver)
                {
                    buttonAudioProfiles_PreviewMouseLeftButtonDown(buttonAudioProfiles,
                         new MouseButtonEventArgs(Mouse.PrimaryDevice,
                                                     (int)System.DateTime.Now.TimeOfDay.Ticks,
                                                     MouseButton.Left));
                }
            }
        }

        /// <summary>
        /// Opens the video menu in this order: save the group state of an existing menu, build the
        /// menu on first use with the shared Closed handler and the current model, restore the
        /// saved state, then open it.
        /// </summary>
        private void buttonVideoProfiles_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (dataModel != null)
            {
                buttonVideoProfiles.IsChecked = true;

                if (profilesMenuVideo != null)
                {
                    // Reading the state here and passing it back further down carries the menu's
                    // group state from one opening to the next.
                    stateOfProfileGroupsVideo = profilesMenuVideo.stateOfGroups;
                }

                if (profilesMenuVideo == null)
                {
                    profilesMenuVideo = new EncodingProfilesMenu();
                    profilesMenuVideo.Closed += new EventHandler(profilesMenu_Closed);
                    profilesMenuVideo.setDataModel(dataModel);
                    profilesMenuVideo.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                }

                // PlacementTarget and StaysOpen are set on every open, not just at creation,
                // because mouse-up clears StaysOpen after each press.
                profilesMenuVideo.PlacementTarget = buttonVideoProfiles;
                profilesMenuVideo.StaysOpen = true;

                profilesMenuVideo.SetStateOfGroups(stateOfProfileGroupsVideo);

                // false asks for video content; the audio handler passes true.
                profilesMenuVideo.OpenEncodingProfilesMenu(false);

                // Set after opening so the shared Closed handler unchecks this button when this
                // menu closes.
                isAudio = false;
            }

            // Only real input events are marked handled; the synthetic args built in
            // profilesMenu_Closed have a null RoutedEvent.
            if (e.RoutedEvent != null)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Releases the capture taken during the press and clears StaysOpen, so the open video menu
        /// now closes on the next click outside it.
        /// </summary>
        private void buttonVideoProfiles_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            buttonVideoProfiles.ReleaseMouseCapture();

            if (profilesMenuVideo != null) profilesMenuVideo.StaysOpen = false;
        }

        /// <summary>
        /// Audio counterpart of the video handler, with the same save, create, restore and open
        /// order. Here, though, group state is restored before StaysOpen is set, and mouse capture
        /// on the popup is released after opening.
        /// </summary>
        private void buttonAudioProfiles_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (dataModel != null)
            {
                buttonAudioProfiles.IsChecked = true;

                if (profilesMenuAudio != null)
                {
                    stateOfProfileGroupsAudio = profilesMenuAudio.stateOfGroups;
                }

                if (profilesMenuAudio == null)
                {
                    profilesMenuAudio = new EncodingProfilesMenu();
                    profilesMenuAudio.Closed += new EventHandler(profilesMenu_Closed);
                    profilesMenuAudio.setDataModel(dataModel);
                    profilesMenuAudio.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                }

                profilesMenuAudio.PlacementTarget = buttonAudioProfiles;
                profilesMenuAudio.SetStateOfGroups(stateOfProfileGroupsAudio);
                profilesMenuAudio.StaysOpen = true;

                profilesMenuAudio.OpenEncodingProfilesMenu(true);
                profilesMenuAudio.ReleaseMouseCapture(); // just to be sure
                isAudio = true;
            }

            if (e.RoutedEvent != null)
            {
                e.Handled = true;
            }
        }

        private void buttonAudioProfiles_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            buttonAudioProfiles.ReleaseMouseCapture();

            if (profilesMenuAudio != null) profilesMenuAudio.StaysOpen = false;
        }

        /// <summary>
        /// Also sets DataContext so the window's bindings read the same model. The profile menus
        /// copy the model only when first created, so a later call does not reach menus that
        /// already exist.
        /// </summary>
        public void setDataModel(EncodingProfilesDataModel dataModel)
        {
            this.dataModel = dataModel;
            this.DataContext = dataModel;
        }

        private void buttonSaveMetaProfiles_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing without a model; otherwise saves the current temporary meta profile
            // with the flag set to false.
            if (dataModel != null) dataModel.saveCurrentTempMetaProfile(false);
        }

        /// <summary>
        /// Setting DialogResult on a window shown with ShowDialog closes it and returns true to the
        /// caller; Cancel does the same with false.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
