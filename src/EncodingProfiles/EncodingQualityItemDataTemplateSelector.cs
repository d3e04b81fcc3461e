/*
 * Chooses a data template for each quality list item by its QualityItemType, from four settable
 * template properties.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;

namespace CytaRo.EncodingProfiles
{
    internal sealed class EncodingQualityItemDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Also serves as the fallback template for every unmatched case.
        /// </summary>
        public DataTemplate UnsetItemTemplate { get; set; }
        public DataTemplate NormalItemTemplate { get; set; }
        public DataTemplate InfoItemTemplate { get; set; }
        public DataTemplate ExtensionItemTemplate { get; set; }

        /// <summary>
        /// Items that are not EncodingQuality, and enum values outside the four cases, both get
        /// UnsetItemTemplate. A property left unassigned makes this return null.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is EncodingQuality quality)
            {
                return quality.QualityItemType switch
                {
                    EncodingQualityItemType.UnsetItemType => UnsetItemTemplate,
                    EncodingQualityItemType.NormalItemType => NormalItemTemplate,
                    EncodingQualityItemType.InfoType => InfoItemTemplate,
                    EncodingQualityItemType.ExtensionItemType => ExtensionItemTemplate,
                    _ => UnsetItemTemplate
                };
            }
            
            return UnsetItemTemplate;
        }
    }
}
