/*
 * Shows an element only while an anywhere status is active: recording, ripping or waiting to rip.
 * It first consults the shared MoTabHolder business logic and collapses when that object is null
 * or its view model's UI state has the anywhere feature disabled. Only then does it look at the
 * bound value. Idle, unlisted statuses and non-status values all collapse.
 */
using System;
using System.Windows.Data;
using System.Windows;
using MOP;

namespace CytaRo.MopConverters
{
    public class IsAnywhereActiveToVisibleOrCollapsedConverter : IValueConverter
    {
        public object Convert (object value, System.Type targetType,
                               object parameter, System.Globalization.CultureInfo culture)
        {
            // Checking for null first keeps getViewModel from being called on a missing
            // business-logic object.
            if (MoTabHolder.MoTabBusinessLogic == null)
            return Visibility.Collapsed;
            
            if (!MoTabHolder.MoTabBusinessLogic.getViewModel().UIState.IsAnywhereFeatureEnabled)
            return Visibility.Collapsed;
            
            if (value is EAnywhereStatus)
            {
                switch ((EAnywhereStatus) value)
                {
                    case EAnywhereStatus.Idle:
                    return Visibility.Collapsed;
                    
                    case EAnywhereStatus.RecordingCurrently:
                    case EAnywhereStatus.RippingCurrently:
                    case EAnywhereStatus.WaitForRipping:
                    return Visibility.Visible;
                    
                    default:
                    return Visibility.Collapsed;
                }
            }
            else
            return Visibility.Collapsed;
        }

        public object ConvertBack (object value, System.Type targetType,
                                   object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
