/*
 * Value converters for WPF bindings that turn a file path, a comparison, a possibly null value or
 * a JobTypes value into display data. Most derive from the OneWayConverter or OneWayMultiConverter
 * bases and override a typed Convert. The JobTypes converters pass the value to
 * ImprovementsHelperGUI and return its result. GetItemOrDefaultConverter implements
 * IValueConverter directly and throws from ConvertBack, so it works in one direction only.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using ImproveFiles;

namespace CytaRo.Converters {
public class PathToExtensionConverter : OneWayConverter<string> {
    protected override object Convert(string value, object parameter) {
        // Null or empty paths give null. Otherwise the result is the extension without its dot,
        // upper-cased: "C:\music\song.mp3" gives "MP3", and a path with no extension gives an
        // empty string.
        if(string.IsNullOrEmpty(value)) {
            return null;
        }
        return System.IO.Path.GetExtension(value).TrimStart('.').ToUpper();
    }
}
public class ComparerMultiConverter : OneWayMultiConverter<IComparable, object> {
    protected override object Convert(IComparable value1, object value2, object parameter) {
        // A null left side cannot call CompareTo, so DefaultResult is returned. Only the sign of
        // CompareTo matters. Each result property falls back to DefaultResult when set to null, so
        // with the defaults the output is -1, 1 or 0.
        if(value1 == null) {
            return DefaultResult;
        }
        var result = value1.CompareTo(value2);
        switch(result) {
        case < 0: return NegativeResult ?? DefaultResult;
        case > 0: return PositiveResult ?? DefaultResult;
        default: return EqualResult ?? DefaultResult;
        }
    }
    public object NegativeResult { get; set; } = -1;
    public object PositiveResult { get; set; } = 1;
    public object EqualResult { get; set; } = 0;
    public object DefaultResult { get; set; } = 0;
}
/// <summary>
/// Derives from DependencyObject so that Default can be bound or set in XAML. A null source value
/// is replaced by Default, and any other value passes through unchanged.
/// </summary>
public class GetItemOrDefaultConverter : DependencyObject, IValueConverter {

    public static readonly DependencyProperty DefaultProperty = DependencyProperty.Register(nameof(Default), typeof(object), typeof(GetItemOrDefaultConverter));

    public object Default {
        get => GetValue(DefaultProperty);
        set => SetValue(DefaultProperty, value);
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        return value ?? Default;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        throw new NotImplementedException();
    }
}
public class ImprovementJobToNameConverter : OneWayConverter<JobTypes> {
    protected override object Convert(JobTypes type, object parameter) {
        return ImprovementsHelperGUI.GetJobName(type);
    }
}
public class ContextualImprovementJobToNameConverter : OneWayMultiConverter {
    public override object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        JobTypes type;
        // The first value must be a JobTypes; an empty array or any other type ends in
        // DoNothing(). The second value is passed on as context for the name only if it is a
        // collection of ImprovementJobParent.
        if(values.FirstOrDefault() is JobTypes) {
            type = (JobTypes) values.FirstOrDefault();
        } else {
            return DoNothing();
        }
        var jobsContext = values.ElementAtOrDefault(1) as System.Collections.Generic.IEnumerable<ImprovementJobParent>;
        if(jobsContext == null) {
            return ImprovementsHelperGUI.GetJobName(type);
        } else {
            return ImprovementsHelperGUI.GetJobName(type, jobsContext);
        }
    }
}
public class ImprovementJobToIconConverter : OneWayConverter<JobTypes> {
    protected override object Convert(JobTypes type, object parameter) {
        return ImprovementsHelperGUI.GetJobIcon(type);
    }
}
public class ImprovementJobToBitmapImageConverter : OneWayConverter<JobTypes> {
    protected override object Convert(JobTypes type, object parameter) {
        return ImprovementsHelperGUI.GetJobBitmapImage(type);
    }
}
public class ImprovementJobToShortDescriptionConverter : OneWayConverter<JobTypes> {
    protected override object Convert(JobTypes type, object parameter) {
        return ImprovementsHelperGUI.GetJobShortDescription(type);
    }
}
}
