/*
 * Turns a device-list item into a label, chosen by its device type from three strings set on the
 * converter.
 */
using System;
using System.Windows.Data;

namespace CytaRo
{
  public class SetCurrentDeviceTextConverter : IValueConverter
  {
    public string StringForStandardStorage { get; set; }
    public string StringForImportExportStorage { get; set; }
    public string StringForExportOnlyStorage { get; set; }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Null and any other value type fall through to an empty string.
      if (value is MOP.DeviceConfigItem)
      {
        MOP.DeviceConfigItem deviceConfigItem = value as MOP.DeviceConfigItem;
        switch (deviceConfigItem.CurrentDeviceType)
        {
          case MOP.DeviceConfigItem.EDeviceType.EmptyItem:
            return StringForStandardStorage;
          case MOP.DeviceConfigItem.EDeviceType.ImportExportItem:
            return StringForImportExportStorage;
            case MOP.DeviceConfigItem.EDeviceType.ExportOnlyItem:
            return StringForExportOnlyStorage;
          // Any other device type also yields an empty string.
          default:
            break;
        }
      }
      return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // The value is passed back unchanged. No label is mapped back to an item.
      return value;
    }
  }
}
