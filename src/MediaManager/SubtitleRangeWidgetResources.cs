/*
 * Supports in-place editing of subtitle start and end times. BuildTimeRuleConverter turns a
 * SubtitleItemVm into a SubtitleTimeValidationRule bound to that item and told which editor it
 * serves; the rule parses typed text and checks it against the item's other time.
 * SubtitleEditableDataProvider exposes each item's EditableData for bulk editing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CytaRo.ParamsEditors.LyricsSync;
using ManagedInterfaces.EditableItems;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager
{
	public class BuildTimeRuleConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is not SubtitleItemVm vm)
			{
				return null;
			}

			// Only a "Start" parameter, in any casing, marks the start editor; anything else,
			// including null, validates as the end editor.
			bool isStart = string.Equals(parameter as string, "Start", StringComparison.OrdinalIgnoreCase);

			return new SubtitleTimeValidationRule
			{
				Vm = vm,
				IsStartEditor = isStart
			};
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class SubtitleTimeValidationRule : ValidationRule
	{
		public SubtitleItemVm Vm { get; set; }
		public bool IsStartEditor { get; set; }

		private static readonly global::CytaRo.ParamsEditors.LyricsSync.FormatItemTimeConverter TimeConverter = new();

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			if (value is not string str || string.IsNullOrWhiteSpace(str))
			{
				// Empty or whitespace input is accepted without parsing.
				return ValidationResult.ValidResult;
			}

			object converted = TimeConverter.ConvertBack(str, typeof(double), null, cultureInfo);

			double parsedTime;
			if (converted != DependencyProperty.UnsetValue && converted is double d)
			{
				parsedTime = d;
			}
			else
			{
				return new ValidationResult(false, "Invalid format (mm:ss,fff)");
			}

			// Compared against the item's current stored times, so equal start and end pass; e.g.
			// start 5.0 with end 5.0 is valid.
			double currentStart = Vm.EditableData.StartTime.Value;
			double currentEnd = Vm.EditableData.EndTime.Value;

			if (IsStartEditor && parsedTime > currentEnd)
			{
				return new ValidationResult(false, "The start time must be before the end time");
			}

			if (!IsStartEditor && parsedTime < currentStart)
			{
				return new ValidationResult(false, "The end time must be after the start time");
			}

			return ValidationResult.ValidResult;
		}
	}

	public class SubtitleEditableDataProvider : IEditableDataProvider
	{
		public bool IsBulkEditingEnabled => true;

		public IEditableData GetEditableData(object dataContext)
		{
			// Any other data context yields null.
			return dataContext is SubtitleItemVm vm ? vm.EditableData : null;
		}
	}
}
