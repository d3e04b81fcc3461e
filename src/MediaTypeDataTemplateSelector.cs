using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Chooses one template for the closed combo box's selection box and another for the drop-down
    /// entries.
    /// </summary>
    public class MediaTypeDataTemplateSelector : DataTemplateSelector 
    {
        public DataTemplate SelectedItemTemplate { get; set; }
        public DataTemplate DropdowItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items in the drop-down are hosted in a ComboBoxItem; the selection box has none
            // above it.
            ComboBoxItem comboBoxItem = GUIUtils.FindVisualAncestorByType<ComboBoxItem>(container);
            // if the item is shown in the selection box of the combobox
            if (comboBoxItem == null)
            {
                return SelectedItemTemplate;
            }
            else // if the item is shown in the drop down list
                return DropdowItemTemplate;
        }

    }
}
