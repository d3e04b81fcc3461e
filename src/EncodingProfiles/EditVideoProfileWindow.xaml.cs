/*
 * Edits a video encoding profile in a modal dialog and supplies the value converters that its XAML
 * uses for labels. Each mode radio button carries two values: its Tag names which attribute it
 * belongs to, and its DataContext holds the mode value. The handler uses GetAttribute to map the
 * Tag to the matching settings object on the profile and stores the mode there. VBR check boxes
 * are bound to their own AttributeSettings, which is updated only if GetAttribute knows its type.
 * OK closes the dialog only after the name passes the video-profile check. The converters map enum
 * values to resource strings or fixed container names and work one way only.
 */
using System.Windows.Controls;
using System.Windows.Data;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using CytaRo.EncodingProfiles;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using EncodingProfiles;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EditVideoProfileWindow.xaml
    /// </summary>
    public partial class EditVideoProfileWindow: WPFDialog
    {
        public VideoEncodingProfileInfoManaged Vm { get; }
        #region Constructors
        public EditVideoProfileWindow(VideoEncodingProfileInfoManaged videoProfile)
        {
            InitializeComponent();
            Vm = videoProfile;
            DataContext = Vm;
        }
        #endregion

        #region Static Functions
        public static bool EditProfile(VideoEncodingProfileInfoManaged videoProfile)
        {
            EditVideoProfileWindow editAVProfileWindow = new EditVideoProfileWindow(videoProfile);
            Window mainWindow = Application.Current.MainWindow;
            // Chooses the owner the same way as the audio dialog: the visible
            // ChangeEncodingProfile instance if there is one, otherwise the main window.
            editAVProfileWindow.Owner = ChangeEncodingProfile.LastInstance?.IsVisible == true ? ChangeEncodingProfile.LastInstance : mainWindow ?? mainWindow;

            return editAVProfileWindow.ShowDialog() == true;
        }
        #endregion

        #region Events Handling
        private void Attribute_ModeSelection_Changed(object sender, RoutedEventArgs e)
        {
            RadioButton selectedModeButton = sender as RadioButton;
            if (selectedModeButton != null)
            {
                AttributeSettings.AttributeType type;
                // The Tag selects which attribute is being changed; a button without an
                // AttributeType tag does nothing.
                if (selectedModeButton.Tag is AttributeSettings.AttributeType)
                {
                    type = (AttributeSettings.AttributeType)selectedModeButton.Tag;
                    // A null result means the profile has no settings object mapped to this
                    // attribute type, so the click is dropped.
                    AttributeSettings preVmProperty = GetAttribute(type);
                    if (preVmProperty != null)
                    {
                        // Only the newly checked button writes, so unchecking the previous button
                        // in the group leaves the selection alone.
                        if (selectedModeButton.IsChecked == true)
                        {
                            // ModeSelection receives the button's DataContext untyped, so that
                            // DataContext must hold a mode value that fits the attribute's
                            // settings.
                            preVmProperty.ModeSelection = selectedModeButton.DataContext;
                        }
                    }
                }
            }
        }

        private void Attribute_VBRSelection_Changed(object sender, RoutedEventArgs e)
        {
            CheckBox vbrCheckBox = sender as CheckBox;
            if (vbrCheckBox != null)
            {
                // The check box is bound to an AttributeSettings object, which is the one that
                // gets updated, not the object GetAttribute returns.
                AttributeSettings setting = vbrCheckBox.DataContext as AttributeSettings;
                if (setting != null)
                {
                    // GetAttribute is used here only to check that the type is mapped. The change
                    // is applied only while the box is visible, and the nullable IsChecked value
                    // is passed as it is.
                    if (GetAttribute(setting.Type) != null)
                        if (vbrCheckBox.IsVisible)
                            setting.SetVBRWithValueCache(vbrCheckBox.IsChecked);
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps an attribute kind to the settings object on the profile. The Format kind resolves
        /// to the WMV audio settings, and any kind not listed gives null, which both handlers treat
        /// as "ignore".
        /// </summary>
        private AttributeSettings GetAttribute(AttributeSettings.AttributeType type)
        {
            switch (type)
            {
                case AttributeSettings.AttributeType.FrameSize:     return Vm.FrameSizeSettings;
                case AttributeSettings.AttributeType.FrameRate:     return Vm.FrameRateSettings;
                case AttributeSettings.AttributeType.VideoBitRate:   return Vm.VideoBitRateSettings;
                case AttributeSettings.AttributeType.GPUBitRate:     return Vm.GPUBitRateSettings;
                case AttributeSettings.AttributeType.AudioBitRate:   return Vm.AudioBitRateSettings;
                case AttributeSettings.AttributeType.Format:         return Vm.WMVAudioSettings;
                case AttributeSettings.AttributeType.Channels:       return Vm.AudioChannelSettings;
            }

            return null;
        }

        protected override void OnOk()
        {

            // False restricts the name-clash check to video profiles.
            if (EncodingProfileHelpers.ValidateData(Vm.ProfileName, false))
                base.OnOk();
        }
    }

    /// <summary>
    /// Gives the display label for an attribute kind in a one-way binding. Video and audio bit rate
    /// share one label, and a value that is not an AttributeType, or a kind not listed, gives an
    /// empty string.
    /// </summary>
    public class AttributeToStringConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if (value is AttributeSettings.AttributeType)
            {

                switch ((AttributeSettings.AttributeType)value)
                {
                    case AttributeSettings.AttributeType.FrameSize:     return GUIUtils.GetStringResource("ccp_Attribute_FrameSize");
                    case AttributeSettings.AttributeType.FrameRate:     return GUIUtils.GetStringResource("ccp_Attribute_FrameRate");
                    case AttributeSettings.AttributeType.VideoBitRate: 
                    case AttributeSettings.AttributeType.AudioBitRate:  return GUIUtils.GetStringResource("ccp_Attribute_BitRate");
                    case AttributeSettings.AttributeType.GPUBitRate:    return GUIUtils.GetStringResource("ccp_Attribute_GPUBitRate");
                    case AttributeSettings.AttributeType.Format:        return GUIUtils.GetStringResource("ccp_Attribute_Format");
                    case AttributeSettings.AttributeType.Channels:      return GUIUtils.GetStringResource("ccp_Channels");
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ContainerToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // A value of any other type, or an unlisted container, shows as an empty string.
            if (value is VideoContainer)
            {
                switch ((VideoContainer)value)
                {
                    case VideoContainer.Wmv: return "WMV";
                    case VideoContainer.Mp4: return "MP4";
                    // GP3 is shown as "3GP" and GP3x2 as "3G2".
                    case VideoContainer.GP3: return "3GP";
                    case VideoContainer.Avi: return "AVI";
                    case VideoContainer.Webm: return "WEBM";
                    case VideoContainer.GP3x2: return "3G2";
                    case VideoContainer.Mov: return "MOV";
                    case VideoContainer.Mkv: return "MKV";
                    case VideoContainer.Flv: return "FLV";
                }
            }
            
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Gives the display name for an audio container; MP3 is labelled with its encoder. Unlisted
    /// values give an empty string.
    /// </summary>
    public class AudioContainerToStringConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value is AudioContainer)
            {
                switch((AudioContainer)value)
                {
                    case AudioContainer.Ogg: return "OGG";
                    case AudioContainer.Mp3: return "MP3 (lame)";
                    case AudioContainer.M4a: return "M4A";
                    case AudioContainer.Wma: return "WMA";
                    case AudioContainer.Wav: return "WAV";
                    case AudioContainer.Flac: return "FLAC";
                    case AudioContainer.Aac: return "AAC";
                    case AudioContainer.Aiff: return "AIFF";
                    case AudioContainer.Au: return "AU";
                    case AudioContainer.Caf: return "CAF";
                    case AudioContainer.Opus: return "OPUS";
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Turns a mode value from any of four enums into one localized label. It first collapses the
    /// value into the private Result kind and then looks up the resource for that kind. For
    /// example, FrameRateType.MaxFrameRate becomes Maximal, which becomes
    /// "ccp_Attribute_Mode_Maximal".
    /// </summary>
    public class ModeToStringConverter: IValueConverter
    {
        /// <summary>
        /// A shared set of label kinds, so that members of different enums with the same meaning,
        /// such as VideoSizeType.MaxSize and BitRateType.MaxBitRate, get the same text.
        /// </summary>
        private enum Result
        {
            None,
            Original,
            Half,
            Exact,
            Maximal,
            KeepQuality,
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // None is left in place for unknown types and unmapped members, and it gives an empty
            // string.
            Result result = Result.None;

            if(value is VideoSizeType)
            {
                switch((VideoSizeType)value)
                {
                case VideoSizeType.Original  : result = Result.Original; break;
                case VideoSizeType.HalfSize  : result = Result.Half;     break;
                case VideoSizeType.ExactSize : result = Result.Exact;    break;
                case VideoSizeType.MaxSize   : result = Result.Maximal;  break;
                }
            }
            if(value is FrameRateType)
            {
                switch((FrameRateType)value)
                {
                    case FrameRateType.Original:  result = Result.Original; break;
                    case FrameRateType.Exact:     result = Result.Exact;    break;
                    case FrameRateType.MaxFrameRate: result = Result.Maximal;  break;
                }
            }
            if(value is BitRateType)
            {
                switch((BitRateType)value)
                {
                case BitRateType.Original    : result = Result.Original;     break;
                case BitRateType.Exact       : result = Result.Exact;        break;
                case BitRateType.MaxBitRate  : result = Result.Maximal;      break;
                case BitRateType.KeepQuality : result = Result.KeepQuality;  break;
                }
            }
            // Only Original and Exact are mapped for channels; any other channel value shows as
            // empty.
            if(value is AudioChannelsType)
            {
                switch((AudioChannelsType)value)
                {
                case AudioChannelsType.Original    : result = Result.Original;     break;
                case AudioChannelsType.Exact       : result = Result.Exact;        break;
                }
            }

            switch (result)
            {
            case Result.Original:    return GUIUtils.GetStringResource("ccp_Attribute_Mode_Original");
            case Result.Half:        return GUIUtils.GetStringResource("ccp_Attribute_Mode_Half");
            case Result.Exact:       return GUIUtils.GetStringResource("ccp_Attribute_Mode_Exact");
            case Result.Maximal:     return GUIUtils.GetStringResource("ccp_Attribute_Mode_Maximal");
            case Result.KeepQuality: return GUIUtils.GetStringResource("ccp_Attribute_Mode_KeepQuality");
            default: return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
