using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.Lists
{
    /// <summary>
    /// The header line above a list: the number of items selected in its DataContext's
    /// SelectedItems.
    /// </summary>
    public class SelectedItemsHeader : TextBlock
    {
        public SelectedItemsHeader()
        {
            SetBinding(TextProperty, new Binding("SelectedItems.Count") { FallbackValue = string.Empty });
        }
    }
}
