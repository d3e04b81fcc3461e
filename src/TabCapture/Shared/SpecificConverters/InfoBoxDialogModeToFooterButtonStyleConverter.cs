/*
 * Picks the footer button Style for an info box from its InfoBoxMode and a green-or-gray flag
 * given as the converter parameter. Modes fall into a big-button set and a wide-button set, and
 * each set offers a gray and a green variant. Any other input gets the wide gray style.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class InfoBoxDialogModeToFooterButtonStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                if (value is InfoBoxMode)
                {
                    InfoBoxMode infoBoxMode = (InfoBoxMode)value;
                    // The parameter must be a boxed bool when it is present, and a null parameter
                    // means gray.
                    bool isGreen = parameter != null ? (bool)parameter : false;

                    // This is the big-button set. For example, SiteUpdateAvailable with a
                    // parameter of true yields the big green style.
                    if (infoBoxMode == InfoBoxMode.StartRecording || infoBoxMode == InfoBoxMode.SiteUpdateAvailable || infoBoxMode == InfoBoxMode.AuthentificationRequired)
                    {
                        if (!isGreen)
                            return GUIUtils.GetResource("Style_Miniwindow_Footer_BigGrayButton") as Style;
                        else
                            return GUIUtils.GetResource("Style_Miniwindow_Footer_BigGreenButton") as Style;
                    }
                    else if (infoBoxMode == InfoBoxMode.Preview || infoBoxMode == InfoBoxMode.SettingsChanged || infoBoxMode == InfoBoxMode.SelectDirectDownload)
                    {
                        if (!isGreen)
                            return GUIUtils.GetResource("Style_Miniwindow_Footer_WideGrayButton") as Style;
                        else
                            return GUIUtils.GetResource("Style_Miniwindow_Footer_WideGreenButton") as Style;
                    }

                    // Modes outside both sets ignore the green flag and always get the wide gray
                    // style.
                    return GUIUtils.GetResource("Style_Miniwindow_Footer_WideGrayButton") as Style;

                }
            }

            // Null, UnsetValue and non-mode values also get the wide gray style. The "as Style"
            // cast yields null if the resource is not a Style.
            return GUIUtils.GetResource("Style_Miniwindow_Footer_WideGrayButton") as Style;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("InfoBoxDialogModeToFooterButtonStyleConverter ConvertBack not supported!");
        }
    }
}
