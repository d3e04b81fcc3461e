/*
 * Multi-value converter that shows an element while the server connection is changing state, or
 * while it is OK but no progress has been reported yet.
 */
using AutoRip;
using BelsaTra.RSControls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabRadioConverters
{
	public class ServerStatusToVisibilityConvertor : IMultiValueConverter 
	{
		public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
		{
			// WPF passes UnsetValue for a binding that has not resolved; either one unresolved
			// gives Collapsed, and at least two values must be bound.
			if (value[0] != DependencyProperty.UnsetValue && value[1] != DependencyProperty.UnsetValue)
			{
				eServerStatus status = (eServerStatus)value[0];
				TimeSpan progress = (TimeSpan)value[1];                

				if (status == eServerStatus.CONNECTING || status == eServerStatus.DISCONNECTING || status == eServerStatus.RECONNECTING)
				{
					return Visibility.Visible;
				}
				else if (status == eServerStatus.OK && progress.TotalSeconds == 0)
				{
					return Visibility.Visible;
				}            
			}
            
			return Visibility.Collapsed;
		}

		public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("Not supported!");
		}
	}
}
