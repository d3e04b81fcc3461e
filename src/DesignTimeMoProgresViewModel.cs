/*
 * Design-time progress at 20 of 100 with operation and sub-operation texts, created hidden.
 */
using MOP;

namespace CytaRo
  {
  public class DesignTimeMoProgresViewModel : MoProgressViewModel
    {
    public DesignTimeMoProgresViewModel()
    {
      Pos = 20;
      Max = 100;
      OpText = "copying files...";
      SubOpText = "artist - album.mp3";
      IsVisible = false;
    }
    }
  }
