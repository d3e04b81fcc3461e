/*
 * Translates a source type into its localized display name for a binding. The bound value goes
 * through GenUtils.ObjectToInt and is cast to SourceType, the switch picks a resource key, and
 * GUIUtils.GetResource supplies the text for that key. Source types not listed return an empty
 * string without any resource lookup, and converting back is not supported.
 */
using System;
using System.Windows.Data;
using SolneTor;
using BelsaTra.Utils;

namespace CytaRo.Converters
{
    public class SourceTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
              // Because the int is cast straight to the enum, an integer that matches no listed
              // member reaches the default branch instead of failing here.
              SourceType sourceType = (SourceType) GenUtils.ObjectToInt(value);
              string resourceString = string.Empty;

              switch (sourceType)
              {
                  case SourceType.MusicSearch:
                      resourceString = "ItemSourceType_MusicSearch";
                      break;

                  case SourceType.AutoLoad:
                      resourceString = "ItemSourceType_AutoLoad";
                      break;
                    
                  case SourceType.ConvertFile:
                      resourceString = "ItemSourceType_ConvertFile";
                      break;
                    
                  case SourceType.AutoRip:
                      resourceString = "ItemSourceType_AutoRip";
                      break;
                    
                  // Surf_n_Catch and StreamCatch share the ItemSourceType_SurfNCatch key, so both
                  // show the same label.
                  case SourceType.Surf_n_Catch:
                  case SourceType.StreamCatch:

                      resourceString = "ItemSourceType_SurfNCatch";
                      break;
                    
                  case SourceType.PodCast:
                      resourceString = "ItemSourceType_PodCast";
                      break;
                    
                  case SourceType.RippedWish:
                      resourceString = "ItemSourceType_RippedWish";
                      break;
                    
                  case SourceType.ConvertProtectedFile:
                      resourceString = "ItemSourceType_ConvertProtectedFile";
                      break;

                  case SourceType.StreamRecorder:
                      resourceString = "ItemSourceType_StreamRecorder";
                      break;
                    
                  case SourceType.ScreenCapture:
                      resourceString = "ItemSourceType_ScreenCapture";
                      break;
                    
                  case SourceType.SearchResult:
                      resourceString = "ItemSourceType_SearchResult";
                      break;
                    
                  case SourceType.DvdRip:
                      resourceString = "ItemSourceType_DvdRip";
                      break;
                    
                  case SourceType.VideoHooking:
                      resourceString = "ItemSourceType_VideoHooking";
                      break;
                    
                  case SourceType.TV:
                      resourceString = "ItemSourceType_TV";
                      break;
                    
                  // Returning here skips GetResource, so the key is never looked up while it is
                  // still empty.
                  default:
                      return "";
              }


              // The result is whatever GetResource yields for the chosen key, returned as object.
              return GUIUtils.GetResource(resourceString);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("SourceTypeToStringConverter ConvertBack not supported!");
        }
    }
}
