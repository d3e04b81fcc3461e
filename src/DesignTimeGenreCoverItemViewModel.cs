using System;
using MOP;

namespace CytaRo
  {
  /// <summary>
  /// Sample genre cover with four images to preview a multi-image layout.
  /// </summary>
  public class DesignTimeGenreCoverItemViewModel : UVItemViewModel
    {
    public DesignTimeGenreCoverItemViewModel()
      {
      Type = ItemTypes.genre;
      DesignTimeUtils.fillItem(this, "genre", 1, MoView.Genres);
      HasMultiImages = true;

      // Pack URIs resolve only if these images are built into the CytaRo assembly as resources.
      addImage("pack://application:,,,/CytaRo;component/Resources/DesignMode/artist1.png");
      addImage("pack://application:,,,/CytaRo;component/Resources/DesignMode/artist2.png");
      addImage("pack://application:,,,/CytaRo;component/Resources/DesignMode/artist3.png");
      addImage("pack://application:,,,/CytaRo;component/Resources/DesignMode/artist4.png");
      }
    }
  }
