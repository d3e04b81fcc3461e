/*
 * Selects one of up to four configured objects by position of the first true boolean among up to
 * four bindings, checked in order, and falls back to DefaultValue. All five results are dependency
 * properties, so markup can set or bind them.
 */
using System;
using System.Windows;

namespace CytaRo.Converters
{
    public class SelectFromMultipleObjectsConverter : OneWayMultiConverter
    {
        /// <summary>
        /// Registered without metadata, so each value starts as null until set.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register(nameof(DefaultValue), typeof(object), typeof(SelectFromMultipleObjectsConverter));
        public static readonly DependencyProperty ValueIfBinding1Property = DependencyProperty.Register(nameof(ValueIfBinding1), typeof(object), typeof(SelectFromMultipleObjectsConverter));
        public static readonly DependencyProperty ValueIfBinding2Property = DependencyProperty.Register(nameof(ValueIfBinding2), typeof(object), typeof(SelectFromMultipleObjectsConverter));
        public static readonly DependencyProperty ValueIfBinding3Property = DependencyProperty.Register(nameof(ValueIfBinding3), typeof(object), typeof(SelectFromMultipleObjectsConverter));
        public static readonly DependencyProperty ValueIfBinding4Property = DependencyProperty.Register(nameof(ValueIfBinding4), typeof(object), typeof(SelectFromMultipleObjectsConverter));

        public object DefaultValue { get => GetValue(DefaultValueProperty); set => SetValue(DefaultValueProperty, value); }
        public object ValueIfBinding1 { get => GetValue(ValueIfBinding1Property); set => SetValue(ValueIfBinding1Property, value); }
        public object ValueIfBinding2 { get => GetValue(ValueIfBinding2Property); set => SetValue(ValueIfBinding2Property, value); }
        public object ValueIfBinding3 { get => GetValue(ValueIfBinding3Property); set => SetValue(ValueIfBinding3Property, value); }
        public object ValueIfBinding4 { get => GetValue(ValueIfBinding4Property); set => SetValue(ValueIfBinding4Property, value); }

        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Zero or more than four bindings return DefaultValue without reading any of them.
            // Otherwise the first true wins, e.g. [false, true, true] gives ValueIfBinding2, and
            // all false gives DefaultValue. Each checked position is unboxed to bool, so a null or
            // non-bool value reached before the first true makes the cast throw.
            if (values.Length < 1 || values.Length > 4)
                return DefaultValue;
            else if ((bool)values[0])
                return ValueIfBinding1;
            else if (values.Length > 1 && (bool)values[1])
                return ValueIfBinding2;
            else if (values.Length > 2 && (bool)values[2])
                return ValueIfBinding3;
            else if (values.Length > 3 && (bool)values[3])
                return ValueIfBinding4;
            else
                return DefaultValue;
        }
    }
}
