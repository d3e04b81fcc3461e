/*
 * Two WPFButton variants that mark their preview double-click as handled, so handlers that skip
 * handled events never see a double-click on them.
 */
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CytaRo
{
  public class MoItemDuplicatesButton : WPFButton
  {
    public MoItemDuplicatesButton()
      : base()
    {
    }

    protected override void OnPreviewMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
    {
      e.Handled = true;
    }

  }

  public class MoItemMovieTagsButton : WPFButton
  {
    public MoItemMovieTagsButton()
      : base()
    {
    }

    protected override void OnPreviewMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
    {
      e.Handled = true;
    }

  }
}
