/*
 * WPF binding converters that reshape a bound value. EnumToBoolConverter tests whether a value
 * matches an enum, number or name given as the parameter, and turns a true value back into that
 * enum. MathExpressionConverter applies one arithmetic step with a constant read from the
 * parameter string. MathExpressionMultiConverter folds several bound values with one operator.
 * LogarithmConverter maps between a value and its logarithm in either direction; both math
 * converters throw from ConvertBack, so they only fit one-way bindings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace CytaRo.Converters
{
    public class EnumToBoolConverter : IValueConverter
    {
        /// <summary>
        /// When true, Convert returns the negated match, so every value except the one named by the
        /// parameter yields true.
        /// </summary>
        public bool IsReversed { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsEnumEqualToParam(value,parameter) ^ IsReversed;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a true value writes back; false returns Binding.DoNothing so the source keeps
            // its value, and unchecking one of several controls bound to the same property leaves
            // it alone.
            if (value is bool && (bool)value == true)
            {
                if (parameter is Enum)
                {
                    return parameter;
                }
                else if (parameter is string && !string.IsNullOrEmpty(parameter as string))
                {
                    try
                    {
                        // Names are matched case-insensitively against targetType; an unknown name
                        // throws, is caught, and falls through to Binding.DoNothing.
                        return Enum.Parse(targetType, parameter as string, true);
                    }
                    catch (Exception)
                    {
                    }
                } 
            }
            return Binding.DoNothing;
        }

        /// <summary>
        /// Parameter may be an enum value, a string or a boxed int; any other parameter type gives
        /// false.
        /// </summary>
        public static bool IsEnumEqualToParam(object value, object parameter)
        {
            if (parameter is Enum)
            {
                return value.Equals(parameter);
            }
            else if (parameter is string)
            {
                // Whitespace around the parameter is ignored, so " Red " and "Red" behave the
                // same.
                string str = (parameter as String).Trim();

                // A numeric parameter is compared with an enum value's underlying number, or as a
                // boxed int against any other value.
                if (int.TryParse(str, out int i)) 
                { 
                    // Example: for an enum member whose underlying value is 2, parameter "2"
                    // matches through ToInt64, whatever the enum's underlying type.
                    if (value is Enum)
                        return System.Convert.ToInt64(value) == i;
                    return value.Equals(i);
                }

                try
                {
                    // Otherwise the string is read as a member name of the value's own type,
                    // case-insensitively, so "red" matches Red; for a non-enum value Parse throws,
                    // the catch swallows it and the method returns false.
                    object e = Enum.Parse(value.GetType(), str, true);
                    return value.Equals(e);
                }
                catch (Exception)
                {
                }
            }
            else if (parameter is int)
            {
                // Equals on an enum value does not match a boxed int because the types differ;
                // only the string path compares enums by number.
                return value.Equals((int)parameter);
            }

            return false;
        }
    }

    /// <summary>
    /// Adds a math expression to the supplied value using a string parameter.
    /// e.g. a parameter if "*2" results in each value being doubled.
    /// e.g. single operator cases = -3 results in value - 3, /10 results in value/10
    /// </summary>
    public class MathExpressionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Missing input or parameter makes the binding keep its current target value.
            if (value == null || parameter == null || value == DependencyProperty.UnsetValue)
                return Binding.DoNothing;

            string strParam = parameter.ToString();
            // A one-character parameter carries no number, so the value passes through unchanged.
            if (strParam.Length > 1)
            {
                try
                {
                    var valueDouble = BelsaTra.Utils.GenUtils.ObjectToDouble(value);
                    // A trailing operator puts the constant on the left: "100/" gives 100 / value
                    // and "10-" gives 10 - value.
                    if (strParam.EndsWith("/") || strParam.EndsWith("-"))
                    {
                        // The number is parsed with invariant culture, so "0.5" uses a dot
                        // whatever the UI culture.
                        var param = Double.Parse(strParam.Substring(0, strParam.Length - 1), System.Globalization.NumberFormatInfo.InvariantInfo);
                        switch (strParam.Last())
                        {
                            case '-':
                                return param - valueDouble;
                            case '/':
                                return param / valueDouble;
                            default:
                                return value;
                        }
                    }
                    else
                    {

                        // A leading operator puts the constant on the right: "*2" doubles the
                        // value and "/10" divides it by 10; an unknown first character returns the
                        // value unchanged.
                        var param = Double.Parse(strParam.Substring(1), System.Globalization.NumberFormatInfo.InvariantInfo);

                        switch (strParam[0])
                        {
                            case '+':
                                return valueDouble + param;
                            case '-':
                                return valueDouble - param;
                            case '*':
                                return valueDouble * param;
                            case '/':
                                // Double division does not throw, so a zero constant yields
                                // infinity or NaN rather than reaching the catch.
                                return valueDouble / param;
                            default:
                                return value;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Parse or conversion failures are swallowed above and end here, returning the input
            // unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class MathExpressionMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs at least two values, none unset, and a string parameter; Contains is a
            // substring test, so besides "+", "-", "*" and "/" an empty string or an adjoining
            // pair such as "+-" also passes and reaches the addition fallback in performOperation.
            if (values.Length < 2 || values.Any(v => v == DependencyProperty.UnsetValue) ||
                             !(parameter is string operation) || !"+-*/".Contains(operation))
            {
                return Binding.DoNothing;
            }

            try
            {
                double result = BelsaTra.Utils.GenUtils.ObjectToDouble(values[0]);
                // Folds left to right: values 10, 2, 3 with "-" give (10 - 2) - 3 = 5.
                foreach (var value in values.Skip(1))
                {
                    result = performOperation(result, operation, BelsaTra.Utils.GenUtils.ObjectToDouble(value));
                }

                return result;
            }
            catch (Exception ex)
            {
                BelsaTra.Utils.Logger.Instance().WriteLog(BelsaTra.Utils.LogLevels.Error, "MathExpressionMultiConverter ex=" + ex.Message);
            }

            // After a logged failure the result is NaN rather than Binding.DoNothing, so the
            // target still receives a value.
            return double.NaN;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private static double performOperation(double operand1, string _operator, double operand2)
        {
            switch (_operator)
            {
                case "+":
                    return operand1 + operand2;
                case "-":
                    return operand1 - operand2;
                case "*":
                    return operand1 * operand2;
                case "/":
                    return operand1 / operand2;
            }

            return operand1 + operand2;
        }
    }

    public class LogarithmConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                                         object parameter, System.Globalization.CultureInfo culture)
        {
            double coefficient = BelsaTra.Utils.GenUtils.ObjectToDouble(value);
            // A null parameter means base 10, so 1000 converts to 3.
            double basePower = BelsaTra.Utils.GenUtils.ObjectToDouble(
                                  parameter == null ? 10 : parameter);
            // A zero base or a non-positive value has no usable logarithm, so the target keeps its
            // value.
            if (basePower == 0 || coefficient <= 0)
                return Binding.DoNothing;
            return Math.Log(coefficient, basePower);
        }
        public object ConvertBack(object value, Type targetType,
                                         object parameter, System.Globalization.CultureInfo culture)
        {
            double coefficient = BelsaTra.Utils.GenUtils.ObjectToDouble(value);
            double basePower = BelsaTra.Utils.GenUtils.ObjectToDouble(
                                  parameter == null ? 10 : parameter);

            if (basePower == 0)
                return 0;
            // Inverse of Convert: the base raised to the value, so 3 with base 10 converts back to
            // 1000.
            return Math.Pow(basePower, coefficient);
        }
    }
}
