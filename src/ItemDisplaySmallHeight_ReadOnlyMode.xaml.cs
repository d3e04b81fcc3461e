/*
 * Hosts a read-only item display control whose code only loads its XAML. Also holds a one-way
 * multi-value converter that picks a Visibility from which bound values are null.
 */
using SolneTor;
using BelsaTra.Utils;
using System.Windows.Data;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{  
    /// <summary>
    /// Interaction logic for ItemDisplaySmallHeight_ReadOnlyMode.xaml
    /// </summary>
    public partial class ItemDisplaySmallHeight_ReadOnlyMode : ItemDisplay_Base
    {
        public ItemDisplaySmallHeight_ReadOnlyMode()
        {
            InitializeComponent();
        }
    }
    public class NoNullMultiVisibiltyConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter is an index into values, and the result is Visible only when the value
            // at that index is the first non-null one. For example, values [null, "a", "b"] give
            // Visible for 1 but Hidden for 2, since "a" at 1 comes first.
            int fixedParameter = GenUtils.ObjectToInt(parameter);
            int cnt = values.Length;
            for (int i = 0; i < cnt; i++)
            {
                object o = values[i];
                if (o != null)
                {
                    if (i == fixedParameter)
                        return Visibility.Visible;
                    else if (i < fixedParameter)
                        return Visibility.Hidden;
                }
                else
                {
                    if (i == fixedParameter)
                        return Visibility.Hidden;
                }
            }
            // Reached only when the index lies outside values and, for an index past the end,
            // every value is null.
            return Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
