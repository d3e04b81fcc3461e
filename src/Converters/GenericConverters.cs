/*
 * Builds multi-value converters from a predicate of one to five typed arguments. Each overload
 * with fewer arguments wraps the predicate in a five-argument lambda padded with int slots.
 * GenericConverter therefore always reads five positions from the binding values. Positions past
 * the end of the values get their type's default. The predicate's bool becomes the converted
 * value.
 */
using System;
using System.Windows.Data;

namespace CytaRo.Converters
{
    public class ConverterFactory
    {
        public static IMultiValueConverter Create<T1, T2, T3, T4, T5>(Func<T1, T2, T3, T4, T5, bool> fn)
        {
            return new GenericConverter<T1, T2, T3, T4, T5>(fn);
        }
        public static IMultiValueConverter Create<T1, T2, T3, T4>(Func<T1, T2, T3, T4, bool> fn)
        {
            // The unused fifth slot is typed int and ignored by the lambda, but a surplus binding
            // in that position still goes through Convert<int> before being discarded.
            return new GenericConverter<T1, T2, T3, T4, int>((a, b, c, d, e) => fn(a, b, c, d));
        }
        public static IMultiValueConverter Create<T1, T2, T3>(Func<T1, T2, T3, bool> fn)
        {
            return new GenericConverter<T1, T2, T3, int, int>((a, b, c, d, e) => fn(a, b, c));
        }
        public static IMultiValueConverter Create<T1, T2>(Func<T1, T2, bool> fn)
        {
            return new GenericConverter<T1, T2, int, int, int>((a, b, c, d, e) => fn(a, b));
        }
        public static IMultiValueConverter Create<T1>(Func<T1, bool> fn)
        {
            return new GenericConverter<T1, int, int, int, int>((a, b, c, d, e) => fn(a));
        }
    }

    internal class GenericConverter<T1, T2, T3, T4, T5> : OneWayConverterBase
    {
        private Func<T1, T2, T3, T4, T5, bool> fn;

        public GenericConverter(Func<T1, T2, T3, T4, T5, bool> fn)
        {
            this.fn = fn;
        }

        protected override object DoConvert(object[] values, Type targetType, object parameter)
        {
            // The increments run in declaration order, so v1 reads values[0], v2 reads values[1],
            // and so on up to values[4].
            int i = 0;
            T1 v1 = GetValue<T1>(values, i++);
            T2 v2 = GetValue<T2>(values, i++);
            T3 v3 = GetValue<T3>(values, i++);
            T4 v4 = GetValue<T4>(values, i++);
            T5 v5 = GetValue<T5>(values, i++);
            return fn(v1, v2, v3, v4, v5);

            T GetValue<T>(object[] values, int index)
            {
                // Missing bindings become default rather than an error, e.g. two values for a
                // three-argument predicate pass default(T3) as the third argument.
                if (index < values.Length)
                    return Convert<T>(values, index);
                else
                    return default;
            }
        }
    }

}
