using System.Windows;
using System.Windows.Controls;
using MOP;

namespace CytaRo
{
    /// <summary>
    /// Chooses the separator template for separator items and the menu item template for every
    /// other item.
    /// </summary>
    public class MenuItemDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MenuItemDataTemplate
        {
            get;
            set;
        }

        public DataTemplate SeparatorDataTemplate
        {
            get;
            set;
        }

        /**
        /// Override SelectTemplate(object item, DependencyObject container) of the base class to
        /// provide the item own DataTemplate
        */
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The item must be a MenuItemViewModel. Null or any other type fails on the next line.
            MenuItemViewModel pMenuItem = item as MenuItemViewModel;

            return pMenuItem.IsSeparator ? SeparatorDataTemplate : MenuItemDataTemplate;
        }
    }
}
