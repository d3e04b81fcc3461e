/*
 * Checks a proposed profile name before an edit dialog may close. It rejects an empty name or a
 * name with characters that are not allowed in file names. It then looks for an existing profile
 * of the same kind with exactly that name: a read-only match is refused, and any other match asks
 * the user to confirm.
 */
using System.Linq;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using EncodingProfiles;
using BelsaTra.Utils;
using TaskDialogInterop;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;

namespace CytaRo.EncodingProfiles
{
    public class EncodingProfileHelpers
    {
        public static bool ValidateData(string pName, bool isAudio)
        {
            if (pName.Length == 0)
            {
                TaskDialog.ShowMessage(GUIUtils.GetStringResource("ccp_MessageBox_EmptyName"));
                return false;
            }

            // The rejected set is backslash, slash, colon, asterisk, question mark, double quote,
            // angle brackets and the vertical bar.
            if (pName.IndexOfAny(@"\/:*?""<>|".ToCharArray()) != -1)
            {
                TaskDialog.ShowMessage(GUIUtils.GetStringResource("ccp_MessageBox_InvalidName"));
                return false;
            }

            // string.Equals compares ordinally and is case-sensitive, so "Music" does not clash
            // with "music".
            var existingProfile = EncodingProfilesDataModel
                                  .Instance.GetAllProfiles(isAudio).FirstOrDefault(p => string.Equals(p.Name, pName));
            if (existingProfile != null)
            {
                if (existingProfile.IsReadOnly)
                {
                    TaskDialog.ShowMessage(GUIUtils.GetStringResource("ccp_MessageBox_sameNameReadOnly"));
                    return false;
                }

                // A writable profile with the same name is accepted only if the user answers Yes;
                // No keeps the dialog open.
                return TaskDialog.ShowMessage(
                           string.Format(GUIUtils.GetStringResource("ccp_MessageBox_sameName_StringFormat"), pName),
                           TaskDialogCommonButtons.YesNo)
                       == TaskDialogSimpleResult.Yes;
            }

            return true;
        }
    }
}
