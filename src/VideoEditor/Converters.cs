/*
 * Supplies one-way WPF value converters for the video editor: a cursor chosen by mouse mode, a
 * display label for a time interval, and a digit count derived from an interval's length. Each
 * ConvertBack throws, so these converters suit only one-way bindings.
 */
using TormeraComponents.FileEditor;
using SolneTor;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace CytaRo.VideoEditor
{
    public class GetMainPanelCursorConverter : IValueConverter
    {
        /// <summary>
        /// Built on the first Cut request and then reused by every instance, since the field is
        /// static.
        /// </summary>
        private static Cursor cutCursor;

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value other than MouseModes.Cut, including null, falls through to the standard
            // arrow.
            if (value is MouseModes mm && mm == MouseModes.Cut)
                return cutCursor ?? (cutCursor = CursorHelper.CreateCursor("pack://application:,,,/CytaRo;component/VideoEditor/scissors32.png", 8, 8));

            return Cursors.Arrow;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }

    public class IntervalTypeToTextConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TimeInterval ti = value as TimeInterval;
            // Returning Binding.DoNothing leaves the target's current value in place instead of
            // clearing it.
            if (ti == null)
                return Binding.DoNothing;

            string text;
            switch (ti.Type)
            {
                case EFragmentType.Ad: text = GUIUtils.GetStringResource("VideoEditor_IntervalType_Advertisement"); break;
                case EFragmentType.Intro: text = GUIUtils.GetStringResource("VideoEditor_IntervalType_Intro"); break;
                case EFragmentType.Recap: text = GUIUtils.GetStringResource("VideoEditor_IntervalType_Recap"); break;
                case EFragmentType.Credits: text = GUIUtils.GetStringResource("VideoEditor_IntervalType_Credits"); break;
                // Types without a dedicated resource string show the interval's own title.
                default: text = ti.Title; break;
            }
            return text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }

    public class GetNumberOfDigitsConverter : IValueConverter
    {
        /// <summary>
        /// Set in XAML; the result is Level minus the base-10 logarithm of the length, rounded up.
        /// </summary>
        public int Level { get; set; }
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TimeInterval ti && ti.Length > 0)
            {
                // With Level 3, length 50 gives ceil(3 - 1.699) = 2, length 1000 gives 0, and
                // length 50000 gives -1, so the result can go negative.
                return (int)Math.Ceiling(Level - Math.Log10(ti.Length));
            }
            // Non-interval values and zero or negative lengths yield 0 rather than an undefined
            // logarithm.
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
