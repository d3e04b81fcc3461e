/*
 * Holds an empty placeholder class and a horizontal StackPanel that places children left to right.
 * The panel collapses every child from the first one that would not fit completely in the
 * available width.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using ManagedInterfaces;

using TormeraComponents.AutoRipContext;

using BelsaTra.Utils;
using SolneTor;
using TormeraComponents;

namespace CytaRo
{
  public class RadioItemsTemplates
  {
    public RadioItemsTemplates()
    {
    }
  }

  //
  // Radio Single Station templates:
  //
  class  StackPanel_ShowOnlyFullyVisibleItems : StackPanel
  {
    public StackPanel_ShowOnlyFullyVisibleItems()
    {
      Orientation = Orientation.Horizontal;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
      double offset = 0;
      double fixedHorizontalOffset = 0;

      foreach (UIElement element in InternalChildren)
      {
        double newOffset = offset + element.DesiredSize.Width;

        // hide item if size is bigger than available width
        if (newOffset > finalSize.Width)
        {
          // An empty Rect arranges the child at zero size at the origin, which hides it without
          // touching its Visibility.
          element.Arrange(new Rect());
        }
        else
        {
          element.Arrange(new Rect(offset, fixedHorizontalOffset, element.DesiredSize.Width, element.DesiredSize.Height));
        }
        // The offset grows even for hidden children, so once one overflows all later ones stay
        // hidden. For width 100 and children 60, 50 and 30, only the first is shown, although 30
        // alone would fit.
        offset = newOffset;
      }

      return finalSize;
    }
  }
}
