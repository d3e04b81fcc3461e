/*
 * Turns a file attribute name used by the rules editor into localized display text. It first tries
 * the name as a MoColumns value through MoColumnToStringHelper. If that gives no text, it maps the
 * name through a fixed table of resource keys. If that also fails, it returns the input unchanged.
 */
using System;
using CytaRo.MediaManager.Converters;
using MediaManager.ViewModel;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class RulesEditor_LocalizationHelper
    {
        public static string GetFileAttributeName(string enText, bool useShortName)
        {
            // Parsing ignores case; on failure enumVal keeps the enum's default value and the
            // lookup continues with that.
            _ = Enum.TryParse(enText, true, out MoColumns enumVal);
            switch (enumVal)
            {
                // Season and episode columns are replaced with MoColumns.None, so they are not
                // looked up under their own column text.
                case MoColumns.SeasonNo:
                case MoColumns.EpisodeNo:
                case MoColumns.Season:
                case MoColumns.Episode:
                    enumVal = MoColumns.None;
                    break;
            }

            var text = MoColumnToStringHelper.GetText(enumVal, useShortName);
            if (text is not null)
            {
                return text;
            }

            // The match ignores case through ToLowerInvariant. Example: "NR" with useShortName
            // true maps to EditMode_Prompt_TrackNumber, and with false it maps to
            // RuleEditor_FileAttribute_TrackNumber.
            var resKey = enText.ToLowerInvariant() switch
            {
                "title" => "EditMode_Prompt_Title",
                "tracknumber" or "nr" => useShortName ? "EditMode_Prompt_TrackNumber" : "RuleEditor_FileAttribute_TrackNumber",
                "s_no" => "EditMode_Prompt_SeasonNo",
                "season" or "seasonnumber" => "EditMode_Prompt_Season",
                "e_no" => "EditMode_Prompt_EpisodeNo",
                "episode" or "episodenumber" => "EditMode_Prompt_Episode",
                "date" => "RuleEditor_FileAttribute_Date",
                "enddate" => "RuleEditor_FileAttribute_EndDate",
                "time" => "RuleEditor_FileAttribute_Time",
                "endtime" => "RuleEditor_FileAttribute_EndTime",
                "datetime" => "RuleEditor_FileAttribute_DateTime",
                "enddatetime" => "RuleEditor_FileAttribute_EndDateTime",
                "series" => "RuleEditor_FileAttribute_Series",
                "filename" => "RuleEditor_FileAttribute_FileName",
                "playlist" => "RuleEditor_FileAttribute_Playlist",
                "author" => "RuleEditor_FileAttribute_Author",
                "station" => "RuleEditor_FileAttribute_Station",
                "podcast" => "RuleEditor_FileAttribute_Podcast",
                "category" => "RuleEditor_FileAttribute_Category",
                "rectime" => "RuleEditor_RuleNamePart_Rectime",
                _ => null,
            };

            // A name found in neither lookup is shown as given.
            if (resKey is null)
            {
                return enText;
            }

            return GUIUtils.GetStringResource(resKey);
        }
    }
}
