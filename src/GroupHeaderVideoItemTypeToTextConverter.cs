/*
 * Turns a captured-item type into the header text of a group in the capture list: each of the
 * three known types gets its own string resource.
 */
using Capture;
using BelsaTra.Utils;
using CytaRo.Converters;

namespace CytaRo
{
  public class GroupHeaderVideoItemTypeToTextConverter : CytaRo.Converters.OneWayConverter<CapturedItemType>
  {
    protected override object Convert(CapturedItemType value, object parameter)
    {
      switch (value)
      {
          case CapturedItemType.Recordings:
            return GUIUtils.GetStringResource("CaptureVideo_ListHeader_Recordings");
          case CapturedItemType.Queue:
            return GUIUtils.GetStringResource("CaptureVideo_ListHeader_Queue");
          case CapturedItemType.Proposals:
            return GUIUtils.GetStringResource("CaptureVideo_ListHeader_Proposals");
      }
      
      // Any other value of the enum ends here and shows this fixed text.
      return "Unknown";
    }
  }
}
