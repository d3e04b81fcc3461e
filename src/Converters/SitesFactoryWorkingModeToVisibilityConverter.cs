namespace CytaRo.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Globalization;

    /// <summary>
    /// Converter for conversion a SitesFactoryWorkingMode enumeration value into a Visibility depending on 
    /// ValueForWorkingModeRegular, ValueForWorkingModeSitesOnly, ValueForWorkingModeDirectDownloading and ValueForOtherMods.
    /// Doesn't support ConvertBack.
    /// </summary>
    public class SitesFactoryWorkingModeToVisibilityConverter : IValueConverter
    {
        /// <summary>Gets or sets value for WorkingModeValue</summary>
        public SitesFactoryWorkingMode WorkingMode { get; set; }

        /// <summary> Gets or sets value for WorkingModeRegular</summary>
        public SitesFactoryWorkingMode WorkingModeRegular { get; set; }
        
        /// <summary> Gets or sets value for WorkingModeSitesOnly</summary>
        public SitesFactoryWorkingMode WorkingModeSitesOnly { get; set; }
       
        /// <summary> Gets or sets value for WorkingModeDirectDownloading</summary>
        public SitesFactoryWorkingMode WorkingModeDirectDownloading { get; set; }
       
        /// <summary> Gets or sets value for ValueForWorkingModeRegular</summary>
        public System.Windows.Visibility ValueForWorkingModeRegular { get; set; }
        
        /// <summary> Gets or sets value for ValueForWorkingModeSitesOnly</summary>
        public System.Windows.Visibility ValueForWorkingModeSitesOnly { get; set; }

        /// <summary> Gets or sets value for ValueForWorkingModeDirectDownloading</summary>
        public System.Windows.Visibility ValueForWorkingModeDirectDownloading { get; set; }

        /// <summary> Gets or sets value for ValueForOtherMods</summary>
        public System.Windows.Visibility ValueForOtherMods { get; set; }

        #region IValueConverter Members
        /// <see cref="IValueConverter.Convert"/>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returning UnsetValue on null lets the binding use its fallback value instead of
            // applying one of the configured visibilities.
            if (value == null)
                return System.Windows.DependencyProperty.UnsetValue;

            // Value must be a boxed SitesFactoryWorkingMode; any other type throws on the cast.
            // The WorkingMode and WorkingMode* properties are not consulted here, only the fixed
            // enum members.
            if ((SitesFactoryWorkingMode)value == SitesFactoryWorkingMode.REGULAR)
                return ValueForWorkingModeRegular;
            else if ((SitesFactoryWorkingMode)value == SitesFactoryWorkingMode.SITE_HINTS_ONLY)
                return ValueForWorkingModeSitesOnly;
            else if ((SitesFactoryWorkingMode)value == SitesFactoryWorkingMode.DIRECT_DOWNLOADING_ONLY)
                return ValueForWorkingModeDirectDownloading;
            // Every mode other than REGULAR, SITE_HINTS_ONLY and DIRECT_DOWNLOADING_ONLY maps to
            // ValueForOtherMods, so new enum members fall here until handled.
            return ValueForOtherMods;
        }

        /// <see cref="IValueConverter.ConvertBack"/>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
        #endregion IValueConverter Members
    }
}
