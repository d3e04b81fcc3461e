/*
 * Maps a MoColumns value to its localized label by choosing a string-resource key and resolving it
 * through GUIUtils. GetText returns null without any lookup when the column has no key, and
 * GetCommandInfoConverter relies on that null to show nothing. TrackNo, SeasonNo and EpisodeNo
 * each have a separate key chosen by useShortName.
 */
using MediaManager.ViewModel;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.Converters
{
    public class MoColumnToStringHelper
    {
        /// <summary>
        /// useShortName matters only for TrackNo, SeasonNo and EpisodeNo; for every other column
        /// both settings give the same text.
        /// </summary>
        public static string GetText(MoColumns moColumn, bool useShortName)
            => GetResourceKey(moColumn, useShortName) is string resourceKey ?
                GUIUtils.GetStringResource(resourceKey) : null;

        private static string GetResourceKey(MoColumns moColumn, bool useShortName)
        {
            // Most keys follow EditMode_Prompt_ plus a label, but some columns use ItemSourceType_
            // or EditMode_tt_ keys instead. A new column therefore needs its own case rather than
            // a derived name.
            switch (moColumn)
            {
                case MoColumns.MediaFileType:
                    return "ItemSourceType_MediaType";
                case MoColumns.Genre:
                    return "EditMode_Prompt_Genre";
                case MoColumns.Artist:
                    return "EditMode_Prompt_Artist";
                case MoColumns.AlbumArtist:
                    return "EditMode_Prompt_AlbumArtist";
                case MoColumns.Album:
                    return "EditMode_Prompt_Album";
                case MoColumns.Title:
                    return "EditMode_Prompt_Title";
                case MoColumns.TitleSuffix:
                    return "EditMode_Prompt_TitleSuffix";
                case MoColumns.Filename:
                    return "EditMode_Prompt_Filename";
                case MoColumns.TrackNo:
                    // useShortName true selects EditMode_Prompt_TrackNumber; false selects
                    // EditMode_Prompt_TrackNo.
                    return useShortName ? "EditMode_Prompt_TrackNumber" : "EditMode_Prompt_TrackNo";
                case MoColumns.Year:
                    return "EditMode_Prompt_Year";
                case MoColumns.Description:
                    return "EditMode_Prompt_Description";
                case MoColumns.Cover:
                    return "EditMode_Prompt_Cover";
                case MoColumns.FileError:
                    return "EditMode_Prompt_FileError";
                case MoColumns.GroupCategory:
                    return "EditMode_Prompt_GroupCategory";
                case MoColumns.Actors:
                    return "EditMode_Prompt_Actors";
                case MoColumns.Directors:
                    return "EditMode_Prompt_Directors";
                case MoColumns.Producers:
                    return "EditMode_Prompt_Producers";
                case MoColumns.Writers:
                    return "EditMode_Prompt_Writers";
                case MoColumns.ProductionCompany:
                    return "EditMode_Prompt_ProductionCompany";
                case MoColumns.Countries:
                    return "EditMode_Prompt_Countries";
                case MoColumns.TVNetwork:
                    return "EditMode_Prompt_TVNetwork";
                case MoColumns.SeriesTitle:
                    return "EditMode_Prompt_SeriesTitle";
                case MoColumns.SeasonNo:
                    // Season and episode numbers use the same two-key split as the track number.
                    return useShortName ? "EditMode_Prompt_Season" : "EditMode_Prompt_SeasonNo";
                case MoColumns.EpisodeNo:
                    return useShortName ? "EditMode_Prompt_Episode" : "EditMode_Prompt_EpisodeNo";
                case MoColumns.ArtistSong:
                    // The artist-song column shares its label with the search-for-tags item
                    // source.
                    return "ItemSourceType_SearchForTags";
                case MoColumns.IdenticalMedia:
                    // Identical media is labelled with the duplicates prompt.
                    return "EditMode_Prompt_Duplicates";
                case MoColumns.Duration:
                    return "EditMode_Prompt_Duration";
                case MoColumns.Quality:
                    return "EditMode_Prompt_Quality";
                case MoColumns.RecordingDate:
                    return "EditMode_Prompt_RecordingDate";
                case MoColumns.Resolution:
                    return "EditMode_Prompt_Resolution";
                case MoColumns.BitrateAndStream:
                    // Bitrate/stream and source use EditMode_tt_ keys rather than prompt keys.
                    return "EditMode_tt_BitrateAndStream";
                case MoColumns.Size:
                    return "EditMode_Prompt_Size";
                case MoColumns.FolderPath:
                    return "EditMode_Prompt_FolderPath";
                case MoColumns.Format:
                    return "EditMode_Prompt_Format";
                case MoColumns.Source:
                    return "EditMode_tt_Source";
                case MoColumns.PublishedDate:
                    return "EditMode_Prompt_PublishedDate";
            }
            // Columns without a case fall through to null, which GetText passes on as a null
            // label.
            return null;
        }
    }
}
