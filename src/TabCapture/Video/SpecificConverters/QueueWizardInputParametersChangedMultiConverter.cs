/*
 * Converts three bound flags from the add-to-queue wizard into grayed hint text: a
 * failed-autodetection message, a detecting message, or the default detect prompt. Input that is
 * missing, too short or not yet set falls back to the detect prompt.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    public class QueueWizardInputParametersChangedMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// The texts are fetched once, when each converter instance is created, and reused on every
        /// conversion.
        /// </summary>
        private readonly string detectGrayedText = GUIUtils.GetStringResource("CaptureVideo_AddMovieToQueueWizard_TitleDetect_GrayedText");
        private readonly string detectingGrayedText = GUIUtils.GetStringResource("CaptureVideo_AddMovieToQueueWizard_TitleDetecting_GrayedText");
        private readonly string autodetectionFailedGrayedText = GUIUtils.GetStringResource("CaptureVideo_AddMovieToQueueWizard_TitleNoTagsDetected_GrayedText");

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values is null)
                return detectGrayedText;
            if (values.Length < 3)
                return detectGrayedText;
            if (values[0] == DependencyProperty.UnsetValue)
                return detectGrayedText;
            if (values[1] == DependencyProperty.UnsetValue)
                return detectGrayedText;
            if (values[2] == DependencyProperty.UnsetValue)
                return detectGrayedText;
            // Once the values are set, each one must be a boxed bool for these unboxing casts to
            // succeed.
            bool isDetecting = (bool)values[0];
            bool isUpdating = (bool)values[1];
            bool isAutodetectionFailed = (bool)values[2];
            // Failure takes priority over detecting: with detecting true and failed true, the
            // no-tags text is returned.
            if (isAutodetectionFailed)
                return autodetectionFailedGrayedText;
            if (isDetecting)
                return detectingGrayedText;
            return detectGrayedText;
        }

        /// <summary>
        /// Only one-way bindings are supported; converting back always throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("QueueWizardInputParametersChangedMultiConverter ConvertBack not supported!");
        }
    }
}
