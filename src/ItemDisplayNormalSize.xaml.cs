/*
 * Code-behind for the normal-size edit-mode item display; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  public partial class ItemDisplayNormalSize_EditMode : ItemDisplay_Base
  {
    public ItemDisplayNormalSize_EditMode()
    {
      InitializeComponent();
    }
  } // class
} // namespace
