/*
 * Turns a MediaManager column identifier into a header for WPF bindings. The header is a localised
 * string looked up by resource key or, in icon mode, a path-geometry resource for the reviewed and
 * duplicates columns. The two flags on the instance choose short names and icons, so each
 * converter instance applies one mode to all its bindings. Conversion is one-way: anything that is
 * not a column value converts to null, as does a column with no mapped key.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.Converters
{
  public class MoColumnToStringConverter : IValueConverter
  {
    #region Public properties

    /// <summary>
    /// Only TrackNo, SeasonNumber and EpisodeNumber have separate short-name keys; every other
    /// column ignores this flag.
    /// </summary>
    public bool UseShortName { get; set; }

    /// <summary>
    /// Only IsReviewd and Duplicates have icons; other columns fall back to text even when this
    /// flag is true.
    /// </summary>
    public bool UseIcon { get; set; }

    #endregion

    #region IValueConverter implementation

    public object Convert( object value,
                           Type targetType,
                           object parameter,
                           CultureInfo culture )
    {
      // Pattern match on the column enum; any other value type, including null, skips both
      // branches and yields null.
      if( value is global::MediaManager.ViewModel.MoColumns columns )
      {
        if( UseIcon )
        {
          return GetIconOrText( columns,
                                UseShortName );
        }
        else
        {
          return GetText( columns,
                          UseShortName );
        }
      }

      return null;
    }

    /// <summary>
    /// Throws, so bindings that use this converter must be one-way.
    /// </summary>
    public object ConvertBack( object value,
                               Type targetType,
                               object parameter,
                               CultureInfo culture ) =>
        throw new NotImplementedException();

    #endregion

    #region Public methods

    /// <summary>
    /// A null key, from a column with no mapping, returns null without a resource lookup; for
    /// example, Genre resolves through 'EditMode_Prompt_Genre'.
    /// </summary>
    public static string GetText( global::MediaManager.ViewModel.MoColumns moColumn,
                                  bool useShortName )
    {
      var resourceKey = GetResourceKey( moColumn,
                                       useShortName );
      return resourceKey == null
      ? null
      : GUIUtils.GetStringResource( resourceKey );
    }

    /// <summary>
    /// Returns the resource object as found, without casting, so callers receive whatever type the
    /// resource dictionary holds; useShortName matters only on the text fallback.
    /// </summary>
    public static object GetIconOrText( global::MediaManager.ViewModel.MoColumns moColumn,
                                        bool useShortName )
    {
      switch( moColumn )
      {
        case global::MediaManager.ViewModel.MoColumns.IsReviewd:
          return GUIUtils.GetResource( "ic_pathGeometry_status_reviewed" );

        case global::MediaManager.ViewModel.MoColumns.Duplicates:
          return GUIUtils.GetResource( "ic_pathGeometry_duplicates" );

        default:
          return GetText( moColumn,
                          useShortName );
      }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Maps each column to a string-resource key. Most keys follow the EditMode_Prompt_ pattern,
    /// but MediaType and TagId use ItemSourceType_ keys, and BitrateAndStream and Source use
    /// EditMode_tt_ keys. Columns that are not listed fall to the default case and yield null.
    /// </summary>
    private static string GetResourceKey( global::MediaManager.ViewModel.MoColumns moColumn,
                                          bool useShortName )
    {
      switch( moColumn )
      {
        case global::MediaManager.ViewModel.MoColumns.MediaType:
          return "ItemSourceType_MediaType";

        case global::MediaManager.ViewModel.MoColumns.Genre:
          return "EditMode_Prompt_Genre";

        case global::MediaManager.ViewModel.MoColumns.Artist:
          return "EditMode_Prompt_Artist";

        case global::MediaManager.ViewModel.MoColumns.AlbumArtist:
          return "EditMode_Prompt_AlbumArtist";

        case global::MediaManager.ViewModel.MoColumns.Album:
          return "EditMode_Prompt_Album";

        case global::MediaManager.ViewModel.MoColumns.Title:
          return "EditMode_Prompt_Title";

        case global::MediaManager.ViewModel.MoColumns.TitleSuffix:
          return "EditMode_Prompt_TitleSuffix";

        case global::MediaManager.ViewModel.MoColumns.Filename:
          return "EditMode_Prompt_Filename";

        case global::MediaManager.ViewModel.MoColumns.TrackNo:
          // With useShortName true, TrackNo uses 'EditMode_Prompt_TrackNumber'; with it false,
          // 'EditMode_Prompt_TrackNo'.
          return useShortName
          ? "EditMode_Prompt_TrackNumber"
          : "EditMode_Prompt_TrackNo";

        case global::MediaManager.ViewModel.MoColumns.Year:
          return "EditMode_Prompt_Year";

        case global::MediaManager.ViewModel.MoColumns.Description:
          return "EditMode_Prompt_Description";

        case global::MediaManager.ViewModel.MoColumns.Cover:
          return "EditMode_Prompt_Cover";

        // IsReviewd also has a text key, used when icons are off.
        case global::MediaManager.ViewModel.MoColumns.IsReviewd:
          return "EditMode_Prompt_IsReviewd";

        case global::MediaManager.ViewModel.MoColumns.GroupCategory:
          return "EditMode_Prompt_GroupCategory";

        case global::MediaManager.ViewModel.MoColumns.Actors:
          return "EditMode_Prompt_Actors";

        case global::MediaManager.ViewModel.MoColumns.Directors:
          return "EditMode_Prompt_Directors";

        case global::MediaManager.ViewModel.MoColumns.Producers:
          return "EditMode_Prompt_Producers";

        case global::MediaManager.ViewModel.MoColumns.Writers:
          return "EditMode_Prompt_Writers";

        case global::MediaManager.ViewModel.MoColumns.ProductionCompanies:
          // The plural column maps to a key with a singular name.
          return "EditMode_Prompt_ProductionCompany";

        case global::MediaManager.ViewModel.MoColumns.Countries:
          return "EditMode_Prompt_Countries";

        case global::MediaManager.ViewModel.MoColumns.TVNetwork:
          return "EditMode_Prompt_TVNetwork";

        case global::MediaManager.ViewModel.MoColumns.SeriesTitle:
          return "EditMode_Prompt_SeriesTitle";

        case global::MediaManager.ViewModel.MoColumns.SeasonNumber:
          // Season and episode follow the same short/long key split as TrackNo.
          return useShortName
          ? "EditMode_Prompt_Season"
          : "EditMode_Prompt_SeasonNo";

        case global::MediaManager.ViewModel.MoColumns.EpisodeNumber:
          return useShortName
          ? "EditMode_Prompt_Episode"
          : "EditMode_Prompt_EpisodeNo";

        case global::MediaManager.ViewModel.MoColumns.TagId:
          return "ItemSourceType_SearchForTags";

        case global::MediaManager.ViewModel.MoColumns.Duplicates:
          return "EditMode_Prompt_Duplicates";

        case global::MediaManager.ViewModel.MoColumns.Duration:
          return "EditMode_Prompt_Duration";

        case global::MediaManager.ViewModel.MoColumns.Quality:
          return "EditMode_Prompt_Quality";

        case global::MediaManager.ViewModel.MoColumns.RecordingDate:
          return "EditMode_Prompt_RecordingDate";

        case global::MediaManager.ViewModel.MoColumns.Resolution:
          return "EditMode_Prompt_Resolution";

        case global::MediaManager.ViewModel.MoColumns.BitrateAndStream:
          return "EditMode_tt_BitrateAndStream";

        case global::MediaManager.ViewModel.MoColumns.Size:
          return "EditMode_Prompt_Size";

        case global::MediaManager.ViewModel.MoColumns.FolderPath:
          return "EditMode_Prompt_FolderPath";

        case global::MediaManager.ViewModel.MoColumns.FormatString:
          // FormatString uses the shorter 'EditMode_Prompt_Format' key.
          return "EditMode_Prompt_Format";

        case global::MediaManager.ViewModel.MoColumns.Source:
          return "EditMode_tt_Source";

        default:
          return null;
      }
    }

    #endregion
  }
}
