/*
 * Chooses a WPF data template for each effect parameter from the parameter's concrete type, using
 * the three templates assigned to its properties.
 */
using ImproveFiles.AudioEffects.EffectModel;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.AudioEffects
{
    public class EffectParameterTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SliderTemplate { get; set; }
        public DataTemplate DropdownTemplate { get; set; }
        public DataTemplate ToggleTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items that are not Parameter objects, and Parameter subtypes other than the three
            // listed, get null, which leaves template choice to WPF's default behavior.
            if (item is Parameter param)
            {
                return param switch
                {
                    SliderParameter => SliderTemplate,
                    DropdownParameter => DropdownTemplate,
                    ToggleParameter => ToggleTemplate,
                    _ => null
                };
            }
            return null;
        }
    }
}
