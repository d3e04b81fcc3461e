/*
 * Builds a WPFTaskDialog from the given options, runs it through UIDispatcher.Invoke and returns
 * the dialog's result. A separate binding converter turns common button kinds into captions looked
 * up as resources.
 */
using TormeraComponents.TaskDialogs;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using TaskDialogInterop;

namespace CytaRo.TaskDialogs
{
    public class WPFTaskDialogImpl : ITaskDialog
    {
        public TaskDialogResult Show( TaskDialogOptions options )
        {
            // The lambda assigns this captured local, so Show returns null unless the dialog has
            // run and set it by the time Invoke returns.
            TaskDialogResult result = null;
            UIDispatcher.Invoke( () => {
                result = new WPFTaskDialog(options).ShowTaskDialog();
            });
            return result;
        }
    }

    public class CommonButtonStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not button kinds, and button kinds without a case below, fall
            // through to null.
            if(value is WPFTaskDialog.CommonButtonTypes buttonType)
            {
                switch (buttonType)
                {
                    case WPFTaskDialog.CommonButtonTypes.Yes:
                        // Each case fetches the caption by its resource key.
                        return GUIUtils.GetResource( "IDS_Yes", null );
                    case WPFTaskDialog.CommonButtonTypes.No:
                        return GUIUtils.GetResource( "IDS_No", null );
                    case WPFTaskDialog.CommonButtonTypes.Retry:
                        return GUIUtils.GetResource("IDS_Retry", null);
                    case WPFTaskDialog.CommonButtonTypes.Ok:
                        return GUIUtils.GetResource("IDS_OK", null);
                    case WPFTaskDialog.CommonButtonTypes.Cancel:
                        return GUIUtils.GetResource("IDS_Cancel", null);
                    case WPFTaskDialog.CommonButtonTypes.Close:
                        return GUIUtils.GetResource("IDS_Close", null);
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back always throws, so bindings using this converter must be one-way.
            throw new NotImplementedException();
        }
    }
}
