/*
 * A multi-value converter used for its side effect: each time WPF evaluates the binding, it asks
 * the capture audio toolbar view model to refresh itself.
 */
using CytaRo.TabCapture.Audio.ViewModel.ToolBar;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class ToolBarUpdateActivator : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                if (values.Length >= 1 && values[0] != DependencyProperty.UnsetValue)
                {
                    if (values[0] is CaptureAudioToolBarViewModel toolBarViewModel)
                    {
                        // Runs again every time any bound value changes, so the toolbar refreshes
                        // once per change.
                        toolBarViewModel.UpdateToolBar();
                    }
                }
            }

            // Always Collapsed, so the bound element stays hidden whatever the inputs are.
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("ToolBarUpdateActivator ConvertBack not supported!");
        }

        #endregion
    }
}
