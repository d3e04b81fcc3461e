/*
 * Editor for sample-rate jobs, plus one-way converters that turn rates, encoding types and input
 * ranges into localized strings. A menu handler copies a checked item's encoding type into the
 * view model's selection.
 */
using MediaImprovements.PluginInterfaces.Audio.SampleRate;
using System;
using ImproveFiles;
using ImproveFiles.SampleRate;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.ParamsEditors.SampleRate
{
    public partial class SampleRateParamsEditor : ParamsEditorBase
    {
        public SampleRateParamsEditor(ImprovementJob job) : base(job)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Acts only when the view model is the sample-rate one and the checked item's DataContext
        /// is an encoding type. Otherwise it does nothing.
        /// </summary>
        private void ViewOptionsRadioMenuItem_Checked(object sender, RoutedEventArgs e)
        {
            if(Vm is ImproveFiles.SampleRate.ParamsEditorVm paramsEditorVm &&
               sender is FrameworkElement fe &&
               fe.DataContext is SampleRateEncodingType encodingType)
                paramsEditorVm.EncodingTypes.Selected = encodingType;
        }
    }

    public class GetSampleRateHumanDescriptionConverter : Converters.OneWayConverter<int>
    {
        protected override object Convert(int value, object arg2)
        {
            // Only 44100, 48000 and 96000 have resource keys. Any other rate, such as 22050, maps
            // to an empty key with an empty default.
            return GUIUtils.GetStringResourceWithDefaultValue(value switch
            {
                44100 => "ChangeSampleRate_SampleRate_44100_Info",
                48000 => "ChangeSampleRate_SampleRate_48000_Info",
                96000 => "ChangeSampleRate_SampleRate_96000_Info",
                _ => ""
            }, "");
        }
    }

    public class GetSampleRateEncodingTypeCaptionConverter : Converters.OneWayConverter<SampleRateEncodingType>
    {
        protected override object Convert(SampleRateEncodingType encodingType, object _)
        {
            return GetText(encodingType);
        }

        /// <summary>
        /// Public and static so code can build the caption without a binding. IsAuto is tested
        /// first, so an automatic type gets the automatic caption whatever its Value is. Unmatched
        /// values give an empty string.
        /// </summary>
        public static string GetText(SampleRateEncodingType encodingType)
        {
            if (encodingType.IsAuto)
                return GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Automatic");
            if (encodingType.Value == eSampleRateEncodingType.Overhaul)
                return GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Overhaul");
            if (encodingType.Value == eSampleRateEncodingType.Complement)
                return GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Complement");
            return "";
        }
    }

    public class GetSampleRateEncodingTypeAdditionalInfoConverter : Converters.OneWayConverter<SampleRateEncodingType>
    {
        protected override object Convert(SampleRateEncodingType encodingType, object _)
        {
            // Uses the same checks in the same order as the caption converter, but looks up the
            // matching Info resources.
            if (encodingType.IsAuto)
                return GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Automatic_Info");
            if (encodingType.Value == eSampleRateEncodingType.Overhaul)
                return GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Overhaul_Info");
            if (encodingType.Value == eSampleRateEncodingType.Complement)
                return GUIUtils.GetStringResource("ChangeSampleRate_Expert_InputFormat_Complement_Info");
            return "";
        }
    }

    public class GetInputSampleRateTextConverter : Converters.OneWayConverter<InputSampleRate>
    {
        protected override object Convert(InputSampleRate inputSampleRate, object _)
        {
            return GetText(inputSampleRate);
        }

        /// <summary>
        /// Automatic is checked before universal. Otherwise half the rate is shown in kHz: 44100 /
        /// 2000 = 22.05, which gives "22 kHz". Math.Round rounds halves to even, so 41000 gives
        /// 20.5, which becomes "20 kHz".
        /// </summary>
        public static string GetText(InputSampleRate inputSampleRate)
        {
            switch (inputSampleRate)
            {
                case { IsAuto: true }:
                    return GUIUtils.GetStringResource("ChangeSampleRate_Expert_FreqRange_Automatic");
                case { IsUniversal: true }:
                    return GUIUtils.GetStringResource("ChangeSampleRate_Expert_FreqRange_Universal");
            }
            return GUIUtils.GetFormatedStringResource("ChangeSampleRate_Expert_FreqRange_MaxFreqFormat", $"{Math.Round(inputSampleRate.Value / 2000.0):0} kHz");
        }
    }
}
