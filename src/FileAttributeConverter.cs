/*
 * Multi-binding converter that turns a changed flag and a display mode into one of three values
 * set as dependency properties. A changed attribute shows OldValue or NewValue depending on the
 * mode; an unchanged one always shows DefaultValue.
 */
using System.Windows;
using CytaRo.Converters;

namespace CytaRo
{
    public class FileAttributeConverter : OneWayMultiConverter<bool, FileAttributesControl.DisplayModes>
    {
        public static readonly DependencyProperty OldValueProperty =
            DependencyProperty.Register(nameof(OldValue),
                typeof(object),
                typeof(FileAttributeConverter));

        public static readonly DependencyProperty NewValueProperty =
            DependencyProperty.Register(nameof(NewValue),
                typeof(object),
                typeof(FileAttributeConverter));

        public static readonly DependencyProperty DefaultValueProperty =
            DependencyProperty.Register(nameof(DefaultValue),
                typeof(object),
                typeof(FileAttributeConverter));


        public object OldValue
        {
            get => GetValue(OldValueProperty);
            set => SetValue(OldValueProperty, value);
        }

        public object NewValue
        {
            get => GetValue(NewValueProperty);
            set => SetValue(NewValueProperty, value);
        }

        public object DefaultValue
        {
            get => GetValue(DefaultValueProperty);
            set => SetValue(DefaultValueProperty, value);
        }


        /// <summary>
        /// For example (true, Old) gives OldValue, (true, New) gives NewValue and (false, any mode)
        /// gives DefaultValue; every mode other than Old counts as new.
        /// </summary>
        protected override object Convert(bool isChanged, FileAttributesControl.DisplayModes displayMode, object parameter)
        {
            if (isChanged)
            {
                return displayMode switch
                {
                    FileAttributesControl.DisplayModes.Old => OldValue,
                    _ => NewValue
                };
            }

            return DefaultValue;
        }
    }
}
