/*
 * Chooses a plugin settings template by scanning the Resources dictionary for a template whose
 * DataType equals the item's type or is a generic definition found in the item's base type chain.
 * When nothing matches, it defers to the default selector.
 */
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors
{
    public class PluginSettingsTemplateSelector : DataTemplateSelector
    {
        public ResourceDictionary Resources { get; set; }

        public override DataTemplate? SelectTemplate(object item, DependencyObject container)
        {
            Type itemType = item.GetType();
            // Resources must be set before use, and every value in it must be a DataTemplate,
            // because foreach casts each one. The first match found during enumeration wins.
            foreach (DataTemplate templ in Resources.Values)
            {
                if (templ.DataType is not Type type)
                    continue;

                if (type == itemType || IsSubclassOfRawGeneric(type, itemType))
                    return templ;
            }

            return base.SelectTemplate(item, container);
        }

        static bool IsSubclassOfRawGeneric(Type generic, Type toCheck)
        {
            while (toCheck != null && toCheck != typeof(object))
            {
                var cur = toCheck.IsGenericType ? toCheck.GetGenericTypeDefinition() : toCheck;
                if (generic == cur)
                {
                    return true;
                }
                toCheck = toCheck.BaseType;
            }
            return false;
        }

    }
}
