/*
 * Binding converter that turns a device icon name into an integer image index by exact comparison
 * against a fixed table of names numbered 1 through 116, each number used once. Null, empty,
 * non-string or unknown input gives -1, and 0 is never returned. Only one-way conversion is
 * supported, since converting back throws.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace CytaRo.EncodingProfiles
{
    public class IconNameToProfileDeviceImageIndexConverter : IValueConverter
    {
        /// <summary>
        /// The result is a boxed int whatever targetType asks for, so the bound property must
        /// accept an integer.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The type pattern both rejects non-strings and binds tmpIconName; null fails the
            // pattern and an empty string is caught next, both returning -1 before any lookup.
            if (!(value is string tmpIconName) || string.IsNullOrEmpty(tmpIconName))
                return -1;

            // Each check uses C# string ==, an ordinal, case-sensitive comparison, so
            // "Apple_iPad_Pro" or a name with trailing spaces matches nothing and falls through to
            // -1.
            if (tmpIconName == "apple_ipad_pro") return 1;
            if (tmpIconName == "apple_ipad_4") return 2;
            if (tmpIconName == "apple_ipad_2") return 3;
            if (tmpIconName == "apple_iphone_6") return 4;
            if (tmpIconName == "apple_iphone_6_plus") return 5;
            if (tmpIconName == "apple_iphone_5") return 6;
            if (tmpIconName == "apple_ipod_5") return 7;
            if (tmpIconName == "amazon_kindle_fire_hd_8") return 8;
            if (tmpIconName == "amazon_kindle_fire_hd_7") return 9;
            if (tmpIconName == "amazon_kindle_fire_hd") return 10;
            if (tmpIconName == "amazon_kindle_fire") return 11;
            if (tmpIconName == "blackberry_priv") return 12;
            if (tmpIconName == "blackberry_z30") return 13;
            if (tmpIconName == "blackberry_bold_9900") return 14;
            if (tmpIconName == "blackberry_bold_9790") return 15;
            if (tmpIconName == "blackberry_storm_9520") return 16;
            if (tmpIconName == "blackberry_bold_9000") return 17;
            if (tmpIconName == "blackberry_curve_9320") return 18;
            if (tmpIconName == "htc_10") return 19;
            if (tmpIconName == "htc_one") return 20;
            if (tmpIconName == "htc_one_x") return 21;
            if (tmpIconName == "htc_one_s") return 22;
            if (tmpIconName == "htc_one_v") return 23;
            if (tmpIconName == "huawei_nexus_6") return 24;
            if (tmpIconName == "huawei_media_tab") return 25;
            if (tmpIconName == "huawei_one") return 26;
            if (tmpIconName == "huawei_lite") return 27;
            if (tmpIconName == "huawei_ascend") return 28;
            if (tmpIconName == "huawei_y") return 29;
            if (tmpIconName == "lg_g4") return 30;
            if (tmpIconName == "lg_google_nexus_5") return 31;
            // Matching is by whole string, so a name that is the start of another, such as lg_g
            // here and lg_g4 above, never picks up the other's number.
            if (tmpIconName == "lg_g") return 32;
            if (tmpIconName == "lg_optimus_l90") return 33;
            if (tmpIconName == "lg_optimus_l70") return 34;
            if (tmpIconName == "lg_optimus_l7") return 35;
            if (tmpIconName == "nokia_lumia_1520") return 36;
            if (tmpIconName == "nokia_lumia_1320") return 37;
            if (tmpIconName == "nokia_lumia_900") return 38;
            if (tmpIconName == "nokia_c5") return 39;
            if (tmpIconName == "nokia_e5") return 40;
            if (tmpIconName == "nokia_c3") return 41;
            if (tmpIconName == "nokia_other_high_resolution") return 42;
            if (tmpIconName == "nokia_other_low_resolution") return 43;
            if (tmpIconName == "microsoft_lumia_950") return 44;
            if (tmpIconName == "microsoft_lumia_635") return 45;
            if (tmpIconName == "microsoft_lumia_535") return 46;
            if (tmpIconName == "microsoft_lumia_435") return 47;
            // The lines follow no alphabetical or numeric grouping by brand beyond their order;
            // the number is fixed per name, so moving a line is harmless but renumbering changes
            // the index every caller gets for that name.
            if (tmpIconName == "samsung_galaxy_s7") return 48;
            if (tmpIconName == "samsung_galaxy_tab2") return 49;
            if (tmpIconName == "samsung_galaxy_tab_a_10") return 50;
            if (tmpIconName == "samsung_galaxy_s5") return 51;
            if (tmpIconName == "samsung_galaxy_tab_a_7") return 52;
            if (tmpIconName == "samsung_galaxy_s3") return 53;
            if (tmpIconName == "samsung_galaxy_tab_a_9") return 54;
            if (tmpIconName == "samsung_galaxy_s4") return 55;
            if (tmpIconName == "samsung_galaxy_s") return 56;
            if (tmpIconName == "sony_xperia_tablet_z4") return 57;
            if (tmpIconName == "sony_xperia_tablet_z") return 58;
            if (tmpIconName == "sony_xperia_z2") return 59;
            if (tmpIconName == "sony_xperia_tablet_s") return 60;
            if (tmpIconName == "sony_xperia_ion") return 61;
            if (tmpIconName == "sony_xperia_e4") return 62;
            if (tmpIconName == "sony_xperia_j") return 63;
            if (tmpIconName == "sony_xperia_e") return 64;
            // Some brands appear under more than one prefix, e.g. huawei_ascend returns 28 while
            // android_huawei_ascend_g330 returns 69; each full name has its own number.
            if (tmpIconName == "android_alcatel_idol") return 65;
            if (tmpIconName == "android_asus_padfone_a86") return 66;
            if (tmpIconName == "android_asus_padfone") return 67;
            if (tmpIconName == "android_huawei_ascend_g5xx") return 68;
            if (tmpIconName == "android_huawei_ascend_g330") return 69;
            if (tmpIconName == "android_acer_liquid_z3") return 70;
            if (tmpIconName == "android_huawei_boulder") return 71;
            if (tmpIconName == "android_tab_acer_a7xx") return 72;
            if (tmpIconName == "android_tab_acer_iconia_w3") return 73;
            if (tmpIconName == "android_tab_acer_iconia_a1") return 74;
            if (tmpIconName == "android_tab_acer_iconia_b1") return 75;
            if (tmpIconName == "android_tab_archos_arnova_8") return 76;
            if (tmpIconName == "android_tab_archos_arnova_7") return 77;
            if (tmpIconName == "dvdplayer_xvid") return 78;
            if (tmpIconName == "dvdpalyer_h264") return 79;
            if (tmpIconName == "windows_tab_surface_pro") return 80;
            if (tmpIconName == "windows_tab_surface_3") return 81;
            if (tmpIconName == "windows_tab_mate_book") return 82;
            if (tmpIconName == "windows_tab_chuwi_hi8") return 83;
            if (tmpIconName == "windows_tab_panasonic_tough_pad") return 84;
            if (tmpIconName == "windows_tab_acer_iconia") return 85;
            if (tmpIconName == "windows_tab_acer_w500") return 86;
            // Console entries come as pairs with consecutive numbers: sony_ps4_sd 87 and
            // sony_ps4_hd 88, then xbox_sd 89 and xbox_hd 90.
            if (tmpIconName == "sony_ps4_sd") return 87;
            if (tmpIconName == "sony_ps4_hd") return 88;
            if (tmpIconName == "xbox_sd") return 89;
            if (tmpIconName == "xbox_hd") return 90;
            if (tmpIconName == "video_player_samung_galaxy_s") return 91;
            if (tmpIconName == "video_player_samung_galaxy_player") return 92;
            if (tmpIconName == "video_player_samung_yp") return 93;
            if (tmpIconName == "video_player_archos_2_vision") return 94;
            if (tmpIconName == "video_player_sony_walkman") return 95;
            if (tmpIconName == "video_player_high_resolution") return 96;
            if (tmpIconName == "video_player_low_resolution") return 97;
            if (tmpIconName == "video_player_lower_resolution") return 98;
            if (tmpIconName == "video_player_old") return 99;
            if (tmpIconName == "video_player_legacy") return 100;
            // Numbering continues without gaps past 100; checks run top to bottom, so an unknown
            // name costs all 116 comparisons before -1.
            if (tmpIconName == "samsung_galaxy_s9") return 101;
            if (tmpIconName == "samsung_galaxy_tab4") return 102;
            if (tmpIconName == "htc_desire_12") return 103;
            if (tmpIconName == "honor_v10") return 104;
            if (tmpIconName == "android_pixel2") return 105;
            if (tmpIconName == "huawei_mate_10") return 106;
            if (tmpIconName == "huawei_p20") return 107;
            if (tmpIconName == "huawei_media_m5") return 108;
            if (tmpIconName == "lg_g7") return 109;
            if (tmpIconName == "lg_q7") return 110;
            if (tmpIconName == "apple_iphone_x") return 111;
            if (tmpIconName == "nokia_7") return 112;
            if (tmpIconName == "oneplus_5") return 113;
            if (tmpIconName == "oneplus_6") return 114;
            if (tmpIconName == "sony_xperia_xa2") return 115;
            // 116 is the highest index in the table; the next unused number is 117.
            if (tmpIconName == "sony_xperia_xz3") return 116;

            // Reached for any non-empty string not listed above, giving the same -1 as invalid
            // input, so callers cannot tell an unknown name from a missing one.
            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Always throws NotSupportedException, so a binding that writes back through this
            // converter fails; use it only in one-way bindings.
            throw new NotSupportedException();
        }
    }
}
