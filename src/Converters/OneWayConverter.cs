/*
 * Base classes for converters that only convert forward. OneWayConverter<T> unwraps the single
 * value through an overridable TryGetValue hook and hands it to a typed Convert. The multi-value
 * bases for one to four typed values first check the values count, then unwrap each position in
 * order through its own hook. Any failed unwrap yields DoNothing. All hooks default to
 * TryGetValueDefault, which accepts null as default(T). Every ConvertBack throws
 * NotImplementedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Converters
{
    /// <summary>
    /// Deriving from DependencyObject lets concrete converters declare dependency properties and be
    /// bound in markup.
    /// </summary>
    public abstract class OneWayConverter : DependencyObject, IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Binding.DoNothing tells the binding engine to leave the target value as it is;
        /// subclasses can override this to return something else on a type mismatch.
        /// </summary>
        protected virtual object DoNothing() => Binding.DoNothing;
    }

    // Abstract type for converters with no conversion back
    public abstract class OneWayConverter<T> : OneWayConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value of the wrong type stops here, so the typed Convert only ever sees a T or
            // default(T).
            if (!TryGetValue(value, out T obj))
                return DoNothing();

            return Convert(obj, parameter);
        }

        protected abstract object Convert(T value, object parameter);

        /// <summary>
        /// Override point for subclasses that need to accept other source types, e.g. by converting
        /// them to T.
        /// </summary>
        protected virtual bool TryGetValue(object obj, out T value) => TryGetValueDefault(obj, out value);

        // Helper method for converters to implement custom behaviur for source object
        public static bool TryGetValueDefault(object obj, out T value)
        {
            // Assigned first so the out parameter is set on every return path, including the
            // failing one.
            value = default;

            // if source value is NULL return default
            // please note that this is against MSDN guidelines
            if (obj == null)
                return true;

            // The type pattern matches T and types derived from it, but does not convert between
            // value types, e.g. a boxed int 5 fails when T is double.
            if (obj is T t)
            {
                value = t;
                return true;
            }

            return false;
        }
    }

    public abstract class OneWayMultiConverter : DependencyObject, IMultiValueConverter
    {
        public abstract object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        protected virtual object DoNothing() => Binding.DoNothing;

        /// <summary>
        /// Forwards to the single-value helper so both converter families share the same rule that
        /// null means default.
        /// </summary>
        protected static bool TryGetValueDefault<T>(object obj, out T value) => OneWayConverter<T>.TryGetValueDefault(obj, out value);
    }

    public abstract class OneWayMultiConverter<T> : OneWayMultiConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An empty values array throws; any values beyond the first are ignored.
            if (values.Length < 1)
            {
                throw new ArgumentException("Converter requires at least two values");
            }

            if (TryGetFirstValue(values[0], out T value))
            {
                return Convert(value, parameter);
            }
            else
            {
                return DoNothing();
            }
        }

        protected abstract object Convert(T value, object parameter);

        protected virtual bool TryGetFirstValue(object obj, out T value) => TryGetValueDefault(obj, out value);
    }

    public abstract class OneWayMultiConverter<T1, T2> : OneWayMultiConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length < 2)
            {
                throw new ArgumentException("Converter requires at least two values");
            }

            // && short-circuits, so when the first value fails, TryGetSecondValue is never called.
            if (TryGetFirstValue(values[0], out T1 value1) && TryGetSecondValue(values[1], out T2 value2))
            {
                return Convert(value1, value2, parameter);
            }
            else
            {
                return DoNothing();
            }
        }

        protected abstract object Convert(T1 value1, T2 value2, object parameter);

        /// <summary>
        /// Per-position hooks let a subclass relax or tighten unwrapping for one binding without
        /// touching the others.
        /// </summary>
        protected virtual bool TryGetFirstValue(object obj, out T1 value) => TryGetValueDefault(obj, out value);
        protected virtual bool TryGetSecondValue(object obj, out T2 value) => TryGetValueDefault(obj, out value);
    }

    public abstract class OneWayMultiConverter<T1, T2, T3> : OneWayMultiConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length < 3)
            {
                throw new ArgumentException("Converter requires at least three values");
            }

            // Positions are checked left to right, and the first failure returns DoNothing without
            // inspecting the rest.
            if (TryGetFirstValue(values[0], out T1 value1) && TryGetSecondValue(values[1], out T2 value2) && TryGetThirdValue(values[2], out T3 value3))
            {
                return Convert(value1, value2, value3, parameter);
            }
            else
            {
                return DoNothing();
            }
        }

        protected abstract object Convert(T1 value1, T2 value2, T3 value3, object parameter);

        protected virtual bool TryGetFirstValue(object obj, out T1 value) => TryGetValueDefault(obj, out value);
        protected virtual bool TryGetSecondValue(object obj, out T2 value) => TryGetValueDefault(obj, out value);
        protected virtual bool TryGetThirdValue(object obj, out T3 value) => TryGetValueDefault(obj, out value);
    }

    public abstract class OneWayMultiConverter<T1, T2, T3, T4> : OneWayMultiConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Requires at least four values; a fifth or later binding is ignored.
            if (values.Length < 4)
            {
                throw new ArgumentException("Converter requires at least 4 values");
            }

            if (TryGetFirstValue(values[0], out T1 value1) && TryGetSecondValue(values[1], out T2 value2) && TryGetThirdValue(values[2], out T3 value3) && TryGetFourthValue(values[3], out T4 value4))
            {
                return Convert(value1, value2, value3, value4, parameter);
            }
            else
            {
                return DoNothing();
            }
        }

        protected abstract object Convert(T1 value1, T2 value2, T3 value3, T4 value4, object parameter);

        protected virtual bool TryGetFirstValue(object obj, out T1 value) => TryGetValueDefault(obj, out value);
        protected virtual bool TryGetSecondValue(object obj, out T2 value) => TryGetValueDefault(obj, out value);
        protected virtual bool TryGetThirdValue(object obj, out T3 value) => TryGetValueDefault(obj, out value);
        protected virtual bool TryGetFourthValue(object obj, out T4 value) => TryGetValueDefault(obj, out value);
    }
}
