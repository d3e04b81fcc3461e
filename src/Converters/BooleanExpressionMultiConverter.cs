/*
 * Evaluates the expression given as the binding parameter directly over the bound values, without
 * building a tree, using recursive descent. ParseOr handles ||, ParseAnd handles &&, and
 * ParseUnary handles !, parentheses and value indexes. Each step shares the string and a position
 * that it advances past whatever it consumes. Precedence therefore runs ! over && over ||, and
 * both binary operators group from the left. Convert returns a boxed bool, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.Converters
{
    /// <summary>
    /// Evaluates a boolean expression over the bound values. The parameter names the values by index,
    /// e.g. "0 &amp;&amp; !(1 || 2)"; with no parameter all values must be true. A value counts as true
    /// when it is true, or a non-zero number, or a non-empty string, or another non-null object.
    /// </summary>
    public class BooleanExpressionMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) => ParseBoolExpression(values, parameter);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();

        public static bool ParseBoolExpression(object[] values, object parameter)
        {
            string expression = parameter as string;
            // With no expression every value must be true, and an empty values array gives true.
            if (string.IsNullOrWhiteSpace(expression))
            {
                foreach (object v in values)
                {
                    if (!IsTrue(v))
                        return false;
                }
                return true;
            }
            int pos = 0;
            bool result = ParseOr(values, expression, ref pos);
            SkipSpaces(expression, ref pos);
            // Text left over after the top-level OR is an error rather than being ignored; for
            // example, "0)" throws here.
            if (pos != expression.Length)
                throw new FormatException("Unexpected text in boolean expression: " + expression.Substring(pos));
            return result;
        }

        private static bool IsTrue(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Length > 0;
                // Only primitive types reach this case, and bool was already caught above. For
                // example, 0 and 0.0 give false and -1 gives true. Decimal and enum values are not
                // primitive, so they fall to default and count as true even when zero.
                case IConvertible c when value.GetType().IsPrimitive: return c.ToDouble(CultureInfo.InvariantCulture) != 0;
                default: return true;
            }
        }

        private static void SkipSpaces(string e, ref int pos)
        {
            while (pos < e.Length && char.IsWhiteSpace(e[pos]))
                pos++;
        }

        private static bool Accept(string e, ref int pos, string token)
        {
            SkipSpaces(e, ref pos);
            // Accept consumes nothing when the token does not match, though the leading spaces
            // stay skipped. When the remaining text is shorter than the token, the ordinal
            // comparison does not report a match.
            if (string.CompareOrdinal(e, pos, token, 0, token.Length) == 0)
            {
                pos += token.Length;
                return true;
            }
            return false;
        }

        private static bool ParseOr(object[] values, string e, ref int pos)
        {
            bool result = ParseAnd(values, e, ref pos);
            while (Accept(e, ref pos, "||"))
                result = ParseAnd(values, e, ref pos) | result;
            return result;
        }

        private static bool ParseAnd(object[] values, string e, ref int pos)
        {
            bool result = ParseUnary(values, e, ref pos);
            while (Accept(e, ref pos, "&&"))
                result = ParseUnary(values, e, ref pos) & result;
            return result;
        }

        private static bool ParseUnary(object[] values, string e, ref int pos)
        {
            if (Accept(e, ref pos, "!"))
                return !ParseUnary(values, e, ref pos);
            if (Accept(e, ref pos, "("))
            {
                bool inner = ParseOr(values, e, ref pos);
                if (!Accept(e, ref pos, ")"))
                    throw new FormatException("Missing ')' in boolean expression: " + e);
                return inner;
            }
            SkipSpaces(e, ref pos);
            int start = pos;
            // Only digit characters form an index, so a sign or a name gives the index-expected
            // error.
            while (pos < e.Length && char.IsDigit(e[pos]))
                pos++;
            if (start == pos)
                throw new FormatException("Value index expected in boolean expression: " + e);
            // An index past the end of values throws IndexOutOfRangeException. For example, with
            // values [true, "", 5], "0 && !(1 || 2)" evaluates as true && !(false || true), which
            // is false.
            return IsTrue(values[int.Parse(e.Substring(start, pos - start), CultureInfo.InvariantCulture)]);
        }
    }
}
