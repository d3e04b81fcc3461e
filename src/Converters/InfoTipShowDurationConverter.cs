namespace CytaRo.Converters
{
    using System;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Controls;
    using System.Globalization;

    /// <summary>
    /// Converter for Show Duration of Tool Tip 
    /// </summary>
    public class InfoTipShowDurationConverter : IValueConverter
    {
        #region // Fields Declaration

        // Default message Show Duration is 5000 ms i.e 5 seconds
        static int defaultShowDuration = 5000;

        /// <summary>
        /// Gets or sets the average reading rate in words per minute
        /// </summary>
        static int averageReadingRate = 100;
        #endregion
        #region IValueConverter Members

        /// <see cref="IValueConverter.Convert"/>
        /// <param name="value">string</param>
        /// <param name="targetType">Type of target (ignored)</param>
        /// <param name="parameter">Parameter passed to the converter</param>
        /// <param name="culture">Culture to use (ignored).</param>
        /// <returns>Show Duration Time</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                int wordCount = 0;
                if (value.GetType() != typeof(string))
                {
                    if (value.GetType() == typeof(TextBlock))
                        value = (value as TextBlock).Text;
                }
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    // Split(null) splits on whitespace, then one is added, so "a b c" counts 4;
                    // runs of spaces add empty entries that also count.
                    wordCount = value.ToString().Trim().Split(null).Count() + 1;
                }
                // Caculate the Reading time in milli Seconds)
                int showDuration = (int)Math.Ceiling((decimal)((wordCount / (decimal)averageReadingRate) * 60 * 1000));
                // Never shorter than 5000 ms, so texts up to 8 counted words keep the default
                // duration.
                return Math.Max(defaultShowDuration, showDuration);
            }
            else
                return defaultShowDuration;
        }

        /// <see cref="IValueConverter.ConvertBack"/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }
        #endregion IValueConverter Members
    }
}
