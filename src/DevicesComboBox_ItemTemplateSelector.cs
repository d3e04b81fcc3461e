/*
 * Picks one of four settable data templates for each DevicesComboBox entry, chosen by the entry's
 * Type.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class DevicesComboBox_ItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate Original { get; set; }
        public DataTemplate Device { get; set; }
        public DataTemplate Separator { get; set; }
        public DataTemplate Edit { get; set; }


        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Anything that is not an Item, including null, goes to the base selector, which
            // returns null by default.
            return (item as DevicesComboBox.Item)?.Type switch
            {
                DevicesComboBox.Type.Original => Original,
                DevicesComboBox.Type.Device => Device,
                DevicesComboBox.Type.Separator => Separator,
                DevicesComboBox.Type.EditDevices => Edit,
                _ => base.SelectTemplate(item, container)
            };
        }
    }
}
