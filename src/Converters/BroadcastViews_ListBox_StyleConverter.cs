namespace CytaRo.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using System.Globalization;
    using System.ComponentModel;
    using TormeraComponents;

    /// <summary>
    /// Converter for Broadcast View List Box style. Doesn't support ConvertBack.
    /// </summary>
    public class BroadcastViews_ListBox_StyleConverter : IMultiValueConverter
    {
        #region IValueConverter Members
        /// <see cref="IValueConverter.Convert"/>
        /// <param name="values">Element and view mode</param>
        /// <param name="targetType">Type of target (ignored)</param>
        /// <param name="parameter">Parameter passed to the converter</param>
        /// <param name="culture">Culture to use (ignored).</param>
        /// <returns>Resource</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // if count of values is not 2, return nothing
            if (values.Length != 2)
                return null;

            // values[0] must be the element whose resource scope is searched; if it is not a
            // FrameworkElement the lookups below throw NullReferenceException, which the catch
            // does not handle.
            var element = values[0] as FrameworkElement;
            BroadcastViewsMode.ViewAs viewAs = default(BroadcastViewsMode.ViewAs);
            // The default of IsInDesignModeProperty tells designer from runtime; in the designer
            // values[1] is not read and viewAs keeps the enum default, so the designer gets that
            // mode's style.
            if (!(bool)DependencyPropertyDescriptor
                .FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement))
                .Metadata.DefaultValue) {
                // get view mode index
                viewAs = (BroadcastViewsMode.ViewAs)values[1];
            }
            // Only XamlParseException from building a style resource is swallowed, giving null;
            // other exceptions propagate to the binding.
            try
            {
                // get styles by index
                switch (viewAs)
                {
                    case BroadcastViewsMode.ViewAs.Small:
                        return element.TryFindResource("Style_SmallTiles") as Style;
                    case BroadcastViewsMode.ViewAs.Compact:
                        return element.TryFindResource("Style_SpacedTiles") as Style;
                    case BroadcastViewsMode.ViewAs.Big:
                        return element.TryFindResource("Style_LargeTiles") as Style;
                    case BroadcastViewsMode.ViewAs.AsList:
                        return element.TryFindResource("Style_AsList") as Style;
                    case BroadcastViewsMode.ViewAs.Radio:
                        // The Radio view uses radio tiles only on the radio tab; elsewhere it
                        // shares the spaced tiles style used by Compact.
                        return (BroadcastViewsMode.Instance.IsRadioTab) ?
                            element.TryFindResource("Style_RadioTiles") as Style :
                            element.TryFindResource("Style_SpacedTiles") as Style;
                }
            }
            catch (XamlParseException)
            {
            }
            // Reached for view modes with no case and for parse failures; null leaves the ListBox
            // without this style.
            return null;
        }

        /// <see cref="IValueConverter.ConvertBack"/>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion IValueConverter Members
    }
}
