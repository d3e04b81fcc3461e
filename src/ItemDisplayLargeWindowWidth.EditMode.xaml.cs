/*
 * Code-behind for the large-width edit-mode item display; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  public partial class ItemDisplayLargeWidth_EditMode : ItemDisplay_Base
  {
    public ItemDisplayLargeWidth_EditMode()
    {
      InitializeComponent();
    }
  } // class
} // namespace
