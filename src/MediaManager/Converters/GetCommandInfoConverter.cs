/*
 * Builds the one-line description of an EditTagCommand from localized string resources. The column
 * label comes from MoColumnToStringHelper. File-error edits get their own wording, which depends
 * on whether one or several files are involved and whether errors are cleared or flagged. Every
 * other column uses a format string filled with the label, optionally the new value, and the file
 * count.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MediaManager;
using MediaManager.ViewModel;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.Converters
{
    public class GetCommandInfoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than an edit command, or a column with no resource key, yields null.
            if (!(value is EditTagCommand command) ||
                MoColumnToStringHelper.GetText(command.MoColumn, false) is not string text)
                return null;

            if (command.MoColumn == MoColumns.FileError)
            {
                return command.Files.Length == 1 ?
                    command.NewValue is FileErrorTypes newError && newError == FileErrorTypes.None ?
                        GUIUtils.GetStringResource("CommandsDialog_EditTagCommand_FileError_1File_ClearAllErrors") :
                        GUIUtils.GetStringResource("CommandsDialog_EditTagCommand_FileError_1File_Flagged") :
                    command.NewValue is FileErrorTypes newError2 && newError2 == FileErrorTypes.None ?
                        GUIUtils.GetFormatedStringResource("CommandsDialog_EditTagCommand_FileError_XFiles_ClearAllErrors",
                            command.Files.Length) :
                        GUIUtils.GetFormatedStringResource("CommandsDialog_EditTagCommand_FileError_XFiles_Flagged",
                            command.Files.Length);
            }

            // When WasSameNewValue is set, the value itself goes into the text, and a null value
            // is printed as NULL.
            return command.WasSameNewValue ? 
                string.Format(GUIUtils.GetStringResource("CommandsDialog_EditTagCommand_SameNewValue_Info_StringFormat"), text,
                    command.NewValue ?? "NULL", command.Files.Length) : 
                string.Format(GUIUtils.GetStringResource("CommandsDialog_EditTagCommand_Info_StringFormat"), text, command.Files.Length);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
