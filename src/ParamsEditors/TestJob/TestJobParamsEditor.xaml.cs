/*
 * Editor for test jobs. Its radio buttons set each parameter's change mode from the button's Tag.
 * A converter hides controls whose property type name is "String".
 */
using ImproveFiles.TestJob;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.ParamsEditors.TestJob;

public partial class TestJobParamsEditor : ParamsEditorBase
{
    public TestJobParamsEditor(ImproveFiles.ImprovementJob job) : base(job)
    {
        InitializeComponent();
    }

    private void radio_Checked(object sender, RoutedEventArgs e)
    {
        // Only radio buttons bound to a ParameterWrapper are handled.
        if (sender is not RadioButton { DataContext: ParameterWrapper attribute }) 
            return;

        if (!string.IsNullOrEmpty(((FrameworkElement)sender).Tag.ToString()))
        {
            // "original" maps to NoChange, "fixed" to Fixed and "linear" to Linear. Any other tag
            // leaves the mode as it is.
            switch (((FrameworkElement)sender).Tag.ToString())
            {
                case "original":
                    attribute.PropertyChangeMode = AttributeChangeModes.NoChange;
                    break;

                case "fixed":
                    attribute.PropertyChangeMode = AttributeChangeModes.Fixed;
                    break;

                case "linear":
                    attribute.PropertyChangeMode = AttributeChangeModes.Linear;
                    break;
            }
        }
    }
}

public class IsPropertyTypeStringToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Compares against the type-name text. Hidden keeps the control's layout space, where
        // Collapsed would remove it.
        return Equals(value, "String") ? Visibility.Hidden : Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
