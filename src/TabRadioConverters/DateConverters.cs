/*
 * Provides WPF multi-value converters for the recording-timer and ripping-limit views. One shows a
 * timer's start as a date for run-once jobs or as a comma-separated list of weekdays for repeating
 * jobs. One makes an element visible only when a selection value is positive and at least one
 * timer job is scheduled. The other two turn ripping limit values and limitation choices into text
 * by comparing them with a RippingLimitationDataModel. Each ConvertBack throws
 * NotSupportedException, so all four are one-way.
 */
using TormeraComponents.AutoRipContext;
using BelsaTra.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabRadioConverters
{
    public class RecStartDateMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Inputs in order: the run-once flag, the start DateTime and a TaskScheduler DaysOfTheWeek
        /// mask.
        /// </summary>
        public Object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                bool isOnce = value[0].ObjectToBool();

                // Direct casts, so a missing or mistyped input throws and is caught below as the
                // error text.
                DateTime start = (DateTime)value[1];
                Microsoft.Win32.TaskScheduler.DaysOfTheWeek weekdays = (Microsoft.Win32.TaskScheduler.DaysOfTheWeek)value[2];

                if (isOnce)
                {
                    return start.ToShortDateString();
                }
                else
                {
                    string daycode = "";

                    // Walks the enum values in ascending order, keeping only the single-day flags
                    // below the AllDays combination and skipping Sunday here so that it can be
                    // appended last.
                    foreach (Microsoft.Win32.TaskScheduler.DaysOfTheWeek value2 in Enum.GetValues(typeof(Microsoft.Win32.TaskScheduler.DaysOfTheWeek)))
                    {
                        if (value2 < Microsoft.Win32.TaskScheduler.DaysOfTheWeek.AllDays)
                        {
                            if(value2 != Microsoft.Win32.TaskScheduler.DaysOfTheWeek.Sunday)
                            {
                                // True when this day's bit is set in the mask.
                                if ((weekdays & value2) == value2)
                                {
                                    if (!string.IsNullOrEmpty(daycode))
                                    {
                                        daycode += ", ";
                                    }

                                    // Short names come from string resources whose key is
                                    // ShortDay_ plus the enum name, for example ShortDay_Monday.
                                    string resid = "ShortDay_" + value2.ToString();

                                    daycode += GUIUtils.GetStringResource(resid);
                                }
                            }
                        }
                    }

                    // Bit 1 is the Sunday flag; a mask of Sunday, Monday and Wednesday yields the
                    // Monday, Wednesday and Sunday short names in that order.
                    if (((int)weekdays & 1) == 1)
                    {
                        if (!string.IsNullOrEmpty(daycode))
                        {
                            daycode += ", ";
                        }

                        daycode += GUIUtils.GetStringResource("ShortDay_Sunday");
                    }

                    return daycode;
                }
            }
            catch (Exception)
            {
                // Any failure shows this text instead of breaking the binding.
                return "ERROR!";
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }
    }

    public class HasFutureRecordingsVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            // The default of the design-mode property's metadata is true inside the designer, so
            // the element stays visible at design time.
            if ((bool)DependencyPropertyDescriptor.FromProperty(DesignerProperties.IsInDesignModeProperty, typeof(FrameworkElement)).Metadata.DefaultValue == true)
            {
                return Visibility.Visible;
            }

            // Expects the job collection followed by a selection value; any other number of inputs
            // collapses the element.
            if (value.Length == 2)
            {
                ObservableCollection<RecordingTimerJob> recs = value[0] as ObservableCollection<RecordingTimerJob>;

                if (recs != null)
                {
                    int selRecording = value[1].ObjectToInt();

                    // Only a positive selection value counts, so 0 or a negative value collapses
                    // the element.
                    if (selRecording > 0)
                    {
                        bool hasContinuousRecording = false;

                        foreach (var rec in recs)
                        {
                            // One scheduled job is enough, so the loop stops at the first one it
                            // finds.
                            if (rec.IsScheduled)
                            {
                                hasContinuousRecording = true;
                                break;
                            }
                        }

                        if (hasContinuousRecording)
                        {
                            return Visibility.Visible;
                        }
                    }
                }
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("ConvertBack not supported!");
        }
    }

    public class LimitValuesConverter : IMultiValueConverter
    {
        public String NoLimitString { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                // A first value that is not an int gives an empty string.
                if (values[0] is int)
                {
                    // int.MaxValue is shown as NoLimitString before any model check.
                    if ((int)values[0] == int.MaxValue)
                    {
                        return NoLimitString;
                    }
                    else
                    {
                        if (values.GetLength(0) == 2)
                        {
                            if (values[1] != null && values[1] is RippingLimitationDataModel)
                            {
                                int val = (int)values[0];

                                RippingLimitationDataModel dataModel = values[1] as RippingLimitationDataModel;

                                if (dataModel.SelectedLimitation == dataModel.BandwidthLimitation)
                                {
                                    // Bandwidth values are shown as kbit/s: 10240 and above gives
                                    // unrounded Mbit/s (15360 gives 15 Mbit/s), 1024 to 10239
                                    // gives one decimal in the current culture (1536 gives 1.5
                                    // Mbit/s), and anything lower stays in kbit/s.
                                    if (val >= (1024 * 10))
                                    {
                                        return String.Format("{0} Mbit/s", (val / 1024.0));
                                    }
                                    else if (val >= 1024)
                                    {
                                        var m = (val / 1024.0);
                                        return String.Format("{0} Mbit/s", m.ToString("0.0"));
                                    }
                                    else
                                    {
                                        return String.Format("{0} kbit/s", val);
                                    }
                                }
                                else if (dataModel.SelectedLimitation == dataModel.StationLimitation)
                                {
                                    // Station limits are shown as the bare number.
                                    return String.Format("{0}", val);
                                }
                            }
                        }

                        // With no model, a wrong input count or an unmatched limitation, the raw
                        // int is returned unchanged.
                        return values[0];
                    }
                }
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("RippingLimitationConverter.ConvertBack not supported!");
        }
    }

    public class RippingLimitationConverter : IMultiValueConverter
    {
        public String StationsLimitationString { get; set; }

        public String BandwidthLimitationString { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                if (values.GetLength(0) == 2)
                {
                    if (values[1] != null && values[1] is RippingLimitationDataModel)
                    {
                        RippingLimitationDataModel dataModel = values[1] as RippingLimitationDataModel;

                        // values[0] is typed as object, so == compares references, and only the
                        // same limitation instance the model holds will match.
                        if (dataModel.StationLimitation == values[0])
                        {
                            return StationsLimitationString;
                        }
                        else if (dataModel.BandwidthLimitation == values[0])
                        {
                            return BandwidthLimitationString;
                        }
                    }
                }

                // Anything unmatched, including an input array of the wrong length, returns
                // values[0] as it is; only a null array gives an empty string.
                return values[0];
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("RippingLimitationConverter.ConvertBack not supported!");
        }
    }
}
