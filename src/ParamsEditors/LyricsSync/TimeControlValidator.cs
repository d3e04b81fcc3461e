/*
 * Converts subtitle times between seconds and mm:ss,fff text, and validates edited start and end
 * times. A binding converter builds one validation rule per subtitle item. That rule parses the
 * input through the time converter, then checks it against the item's other boundary.
 */
using System;
using ImproveFiles.LyricsSync;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.ParamsEditors.LyricsSync;

public class FormatItemTimeConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// Non-double values, NaN and infinities are shown as an empty field.
		if (value is not double doubleValue || double.IsNaN(doubleValue) || double.IsInfinity(doubleValue))
			return string.Empty;

		var timeSpan = TimeSpan.FromSeconds(doubleValue);
		// Minutes are total minutes and do not wrap at an hour: 3725.5 seconds is shown as
		// 62:05,500.
		return $"{(int)timeSpan.TotalMinutes:00}:{timeSpan.Seconds:00},{timeSpan.Milliseconds:000}";
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// UnsetValue tells the binding that no value was produced, so the source keeps its current
		// value.
		if (value is not string strVal || string.IsNullOrWhiteSpace(strVal)) return DependencyProperty.UnsetValue;

		strVal = strVal.Trim();
		// Splitting on both separators turns "1:02,5" into 1, 2 and 5. The last segment counts as
		// whole milliseconds, so the result is 62.005 seconds, not 62.5.
		var segments = strVal.Split(':', ',');

		if (segments.Length != 3) return DependencyProperty.UnsetValue;

		// NumberStyles.None allows digits only, so signs, spaces and group separators in any
		// segment are rejected.
		if (!int.TryParse(segments[0], NumberStyles.None, CultureInfo.InvariantCulture, out var m) || !int.TryParse(segments[1], NumberStyles.None, CultureInfo.InvariantCulture, out var s) || !int.TryParse(segments[2], NumberStyles.None, CultureInfo.InvariantCulture, out var f))
		{
			return DependencyProperty.UnsetValue;
		}

		if (m is < 0 or > 9999 || s is < 0 or > 59 || f is < 0 or > 999)
		{
			return DependencyProperty.UnsetValue;
		}

		var total = m * 60 + s + f / 1000.0;

		return total;
	}
}

public class BuildTimeRuleConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		if (value is not SubtitleItemVm vm) return null;

		// A parameter of "Start" in any letter case builds a start-time rule. Any other parameter,
		// including null, builds an end-time rule.
		var type = parameter as string;
		return new GetStartTimeValidationRule
		{
			Vm = vm,
			IsStartEditor = type?.Equals("Start", StringComparison.OrdinalIgnoreCase) ?? false
		};
	}

	public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		throw new NotSupportedException();
	}
}

public class GetStartTimeValidationRule : ValidationRule
{
	private static readonly FormatItemTimeConverter TimeConverter = new();

	public SubtitleItemVm Vm { get; set; }
	public bool IsStartEditor { get; set; }

	public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
	{
		// Empty input passes this rule, even though the converter turns it into UnsetValue.
		if (value is not string strValue || string.IsNullOrWhiteSpace(strValue)) return ValidationResult.ValidResult;

		if (TimeConverter.ConvertBack(strValue, typeof(double), null, cultureInfo) is not double newTime)
			return new ValidationResult(false, "Invalid format (mm:ss,fff)");

		// Both bounds are read at validation time, so the input is checked against the item's
		// current other boundary. A start equal to the end passes.
		var startTimeSeconds = Vm.EditableData.StartTime.Value;
		var endTimeSeconds = Vm.EditableData.EndTime.Value;

		if (IsStartEditor && newTime > endTimeSeconds)
			return new ValidationResult(false, "The start time must be before the end time");

		if (!IsStartEditor && newTime < startTimeSeconds)
			return new ValidationResult(false, "The end time must be after the start time");

		return ValidationResult.ValidResult;
	}
}
