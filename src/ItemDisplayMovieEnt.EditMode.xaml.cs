/*
 * Code-behind for the movie edit-mode item display; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  public partial class ItemDisplayMovieEnt_EditMode : ItemDisplay_Base
  {
    public ItemDisplayMovieEnt_EditMode()
    {
      InitializeComponent();
    }
  } // class
} // namespace
