/*
 * Picks one of two configurable values according to a boolean expression over the multi-binding
 * values and the converter parameter. BooleanExpressionMultiConverter.ParseBoolExpression
 * evaluates the expression. Both result values are dependency properties, so they can be set or
 * bound in XAML. Subclasses fix the result type to Visibility or double. Converting back throws
 * NotImplementedException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.Converters
{
    public class BooleanExpressionToValueConverter<T> : DependencyObject, IMultiValueConverter
    {
        public static readonly DependencyProperty ValueForFalseProperty = DependencyProperty.Register(nameof(ValueForFalse), typeof(T), typeof(BooleanExpressionToValueConverter<T>));
        public static readonly DependencyProperty ValueForTrueProperty = DependencyProperty.Register(nameof(ValueForTrue), typeof(T), typeof(BooleanExpressionToValueConverter<T>));

        public T ValueForFalse { get => (T)GetValue(ValueForFalseProperty); set => SetValue(ValueForFalseProperty, value); }
        public T ValueForTrue { get => (T)GetValue(ValueForTrueProperty); set => SetValue(ValueForTrueProperty, value); }

        /// <summary>
        /// The expression is evaluated first, then ValueForTrue or ValueForFalse is read from its
        /// dependency property at this moment, so a changed property affects the next conversion.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) => BooleanExpressionMultiConverter.ParseBoolExpression(values, parameter) ? ValueForTrue : ValueForFalse;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => throw new NotImplementedException();
    }

    public class BooleanExpressionToVisibilityVisibleOrHiddenMultiConverter : BooleanExpressionToValueConverter<Visibility>
    {
        /// <summary>
        /// Presets Visible and Hidden; Hidden keeps the element's layout space, unlike Collapsed.
        /// Markup can still overwrite either value after construction.
        /// </summary>
        public BooleanExpressionToVisibilityVisibleOrHiddenMultiConverter()
        {
            ValueForTrue = Visibility.Visible;
            ValueForFalse = Visibility.Hidden;
        }
    }

    /// <summary>
    /// A closed, non-generic subclass with no members of its own, so that markup can declare it;
    /// XAML cannot instantiate an open generic type here.
    /// </summary>
    public class BooleanExpressionToDoubleMultiConverter : BooleanExpressionToValueConverter<double>
    {
    }

    /// <summary>
    /// Fixes the generic BoolToValueConverter to object, so markup can declare it without type
    /// arguments.
    /// </summary>
    public class BoolToValueConverter : BoolToValueConverter<object>
    {
    }
}
