/*
 * Base for one-way multi-value converters: Convert forwards the values, target type and parameter
 * to the subclass's DoConvert without the culture, and ConvertBack always throws. Subclasses read
 * individual bound values through Convert<T> and can look up templates and styles from resources
 * via GUIUtils.
 */
using RSLogger;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace CytaRo.Converters
{
    public abstract class OneWayConverterBase : IMultiValueConverter
    {
        private readonly string name;

        public OneWayConverterBase()
        {
            name = GetType().FullName;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return DoConvert(values, targetType, parameter);
        }

        protected abstract object DoConvert(object[] values, Type targetType, object parameter);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns default(T) for an unset value; a failed cast, including a null value with a
        /// value-type T, is logged with all values and also yields default(T). For value types the
        /// cast is an unbox, so a boxed int read as double fails.
        /// </summary>
        protected T Convert<T>(object[] values, int index)
        {
            object value = values[index];

            if (value == DependencyProperty.UnsetValue)
                return default(T);

            T retVal;
            try
            {
                retVal = (T)value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("{0} for {1}", ex, string.Join(", ", values));
                retVal = default(T);
            }

            return retVal;
        }

        protected static DataTemplate GetDataTemplate(string key)
        {
            // The as cast yields null when the resource is not a DataTemplate.
            return GUIUtils.GetResource(key) as DataTemplate;
        }

        public static Style GetStyle(string key)
        {
            return GUIUtils.GetResource(key) as Style;
        }

        public static IRSLogger logger = RSLogManager.GetLogger(typeof(OneWayConverterBase));
    }
}
