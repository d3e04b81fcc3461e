/*
 * Returns fixed text whatever the bound value: the toggle-button label and the "available" tooltip
 * from string resources, joined by a pipe character. Converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using ImproveFiles.VideoImprover.Cloud;
using BelsaTra.Utils;

namespace CytaRo.ParamsEditors.VideoImprover;

public class CloudProcessingToolTipConverter : System.Windows.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return $"{GUIUtils.GetStringResource("CloudProcessing_ToggleButton_Text")}|{GUIUtils.GetStringResource("CloudProcessing_Available_ToolTip")}";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
