/*
 * Design-time artist cover item holding generated sample text for index 1 in the Artists view and
 * a single resource image as its cover.
 */
using System;
using MOP;

namespace CytaRo
  {
  public class DesignTimeArtistCoverItemViewModel : UVItemViewModel
    {
    public DesignTimeArtistCoverItemViewModel()
      {
      Type = ItemTypes.artist;
      DesignTimeUtils.fillItem(this, "artist", 1, MoView.Artists);
      HasMultiImages = false;

      addImage("pack://application:,,,/CytaRo;component/Resources/DesignMode/artist1.png");
      }
    }
  }
