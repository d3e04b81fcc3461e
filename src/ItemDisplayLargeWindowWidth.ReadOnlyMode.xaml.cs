/*
 * Code-behind for the large-width read-only item display; XAML loading runs inside a
 * ScopedTraceNET scope labelled with that call.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra.BaseServices.DebugUtils;

namespace CytaRo
{
  public partial class ItemDisplayLargeWidth_ReadOnlyMode : ItemDisplay_Base
  {
    public ItemDisplayLargeWidth_ReadOnlyMode()
    {
      using (new ScopedTraceNET("ItemDisplayLargeWidth_ReadOnlyMode.InitializeComponent"))
      {
        InitializeComponent();
      }
    }
  } // class
} // namespace
