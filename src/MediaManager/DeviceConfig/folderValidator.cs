namespace CytaRo.MediaManager.DeviceConfig
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Windows.Controls;
	using System.Windows.Data;

	using global::MediaManager;

	using BelsaTra.Utils;

	/// <summary>
	/// Depends on the device of the current DeviceEditorVm, so it works only while an editor device
	/// is set. Non-string values always pass.
	/// </summary>
	public class FolderValidator : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			if(value is string folder)
			{
				folder = folder.TrimDirectorySeparator();

				// Beyond the framework's invalid path chars, '*', ':', '?' and '/' are also
				// rejected, so "C:\Media" fails on devices that get the character check.
				var invalidCharacters = Path.GetInvalidPathChars().ToList();

				/*
				*    > 42  wildcard or pointer deref  ((get-content a\b) * 42).
				:    > 58  dos drive letter  (c:\temp).
				?    > 63  wildcard  ((get-command c?)).
				/    > 47  c-style path separator  ((curl.exe http://a/)). Windows uses \.
				*/
				invalidCharacters.AddRange(new List<char> { '*', ':', '?', '/' });

				// don't check for invalid characters if we're connected to a network device
				if(MoManager.Instance.DeviceManager.DeviceEditorVm.Device.Type != global::MediaManager.Model.DeviceTypes.Network && MoManager.Instance.DeviceManager.DeviceEditorVm.Device.Type != global::MediaManager.Model.DeviceTypes.RemoteTormera)
				{
					// https://docs.microsoft.com/en-us/windows/desktop/FileIO/naming-a-file#naming_conventions
					if(folder.Intersect(invalidCharacters).Any())
					{
						return new ValidationResult(false, GUIUtils.GetStringResource("DeviceConfig_NewFolder_InvalidPath"));
					}
				}

				// Network and RemoteTormera devices skip the character check but still get here.
				// A path is rejected only if the device IO throws for it; the Exists result is
				// discarded, so a folder that does not exist yet is still valid.
				try
				{
					// https://stackoverflow.com/questions/893432/what-characters-are-allowed-in-a-windows-folder-name

					_ = MoManager.Instance.DeviceManager.DeviceEditorVm.Device.IO.GetDirectory(folder)?.Exists;
				}
				catch(Exception)
				{
					return new ValidationResult(false, GUIUtils.GetStringResource("DeviceConfig_NewFolder_InvalidPath"));
				}
			}

			return ValidationResult.ValidResult;
		}
	}

	/// <summary>
	/// Unlike FolderValidator, this applies the character check to every device type and never
	/// queries the device.
	/// </summary>
	public class SubFolderValidator : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			if(value is string subfolder)
			{
				// Only Path.DirectorySeparatorChar is trimmed here, not the helper FolderValidator
				// uses.
				subfolder = subfolder.Trim(Path.DirectorySeparatorChar);

				// https://stackoverflow.com/questions/893432/what-characters-are-allowed-in-a-windows-folder-name
				var invalidCharacters = Path.GetInvalidPathChars().ToList();

				/*
				*    > 42  wildcard or pointer deref  ((get-content a\b) * 42).
				:    > 58  dos drive letter  (c:\temp).
				?    > 63  wildcard  ((get-command c?)).
				/    > 47  c-style path separator  ((curl.exe http://a/)). Windows uses \.
				*/
				invalidCharacters.AddRange(new List<char> { '*', ':', '?', '/' });

				if(subfolder.Intersect(invalidCharacters).Any())
				{
					return new ValidationResult(false, GUIUtils.GetStringResource("DeviceConfig_NewFolder_InvalidPath"));
				}
			}

			return ValidationResult.ValidResult;
		}
	}

	/// <summary>
	/// Shows a subfolder with a leading backslash and stores it without one, e.g. "Movies" is shown
	/// as "\Movies", and "\Movies\" is stored as "Movies".
	/// </summary>
	public class SubFolderConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return $@"\{value}";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return (value as string).Trim(Path.DirectorySeparatorChar);
		}
	}
}
