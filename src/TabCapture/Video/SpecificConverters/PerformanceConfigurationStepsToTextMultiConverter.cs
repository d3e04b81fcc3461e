/*
 * Formats the testing-step text for performance configurations. The current ConfigurationItem's
 * TestingNumber and the number of configurations in the list are inserted into a localized format
 * string, which is loaded once for the type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    internal class PerformanceConfigurationStepsToTextMultiConverter : IMultiValueConverter
    {
        private static readonly string configurationFormat = GUIUtils.GetStringResource("Video_RecordingWindow_Performance_TestingConfiguration_Steps_Format");

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >= 2 && values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
            {
                ConfigurationItem configurationItem = values[0] as ConfigurationItem;
                if (configurationItem != null)
                {
                    // The second value must be a List<ConfigurationItem> itself; any other
                    // collection type yields empty text.
                    List<ConfigurationItem> testingConfigurations = values[1] as List<ConfigurationItem>;
                    if (testingConfigurations != null)
                    {
                        return string.Format(configurationFormat, configurationItem.TestingNumber, testingConfigurations.Count);
                    }
                }
            }

            // Empty text when a value is unset or either value has the wrong type.
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(PerformanceConfigurationStepsToTextMultiConverter)} ConvertBack not supported!");
        }
    }
}
