/*
 * DockPanel that switches its two children between two layouts as its render size changes.
 * Wide-and-short sizes put the item display on the left at a fixed width with the player on the
 * right; other sizes put the item display on top and the player at the bottom. The choice is
 * published through IsItemDisplayVariablePanelStackedHorizontally, and MinHeight is recomputed
 * from the children after each change.
 */
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
  public class VariablePanel : DockPanel
  {
    #region Dependency Properties

    public static readonly DependencyProperty IsItemDisplayVariablePanelStackedHorizontallyProperty =
    DependencyProperty.Register( nameof( IsItemDisplayVariablePanelStackedHorizontally ),
                                 typeof( bool ),
                                 typeof( VariablePanel ),
                                 new FrameworkPropertyMetadata( defaultValue: false ) );

    public bool IsItemDisplayVariablePanelStackedHorizontally
    {
      get => (bool)GetValue( IsItemDisplayVariablePanelStackedHorizontallyProperty );
      set => SetValue( IsItemDisplayVariablePanelStackedHorizontallyProperty,
                       value );
    }

    #endregion

    #region Private members

    const double fixedPlayerControlsWidth = 400.0;

    /// <summary>
    /// Captured once, from the first size change that sees exactly two children, and kept from then
    /// on; both layout branches rely on these two fields being set.
    /// </summary>
    private UIElement playerCtrl;
    private UIElement itemDisplayCtrl;

    #endregion

    #region Protected methods

    protected override void OnRenderSizeChanged( SizeChangedInfo sizeInfo )
    {
      if( null == playerCtrl
       && 2 == Children.Count )
      {
        playerCtrl = Children[ 0 ];
        itemDisplayCtrl = Children[ 1 ];
      }

      if( Children.Count > 0 )
      {
        if( sizeInfo.NewSize.Width > SkinHelper.large_width_threshold
         && sizeInfo.NewSize.Height < SkinHelper.large_height_threshold )
        {
          // Children are cleared and re-added only when the order is wrong, since DockPanel docks
          // in child order; this avoids rebuilding the tree on every resize.
          if( Children[ 0 ] != itemDisplayCtrl )
          {
            Children.Clear();
            Children.Add( itemDisplayCtrl );
            Children.Add( playerCtrl );
          }

          playerCtrl.SetValue( DockProperty,
                               Dock.Right );
          playerCtrl.SetValue( VerticalAlignmentProperty,
                               VerticalAlignment.Bottom );
          playerCtrl.SetValue( MarginProperty,
                               new Thickness( left: 16.0,
                                              top: 0.0,
                                              right: 0.0,
                                              bottom: 0.0 ) );

          // The item display, not the player, receives the fixed 400-unit width in this layout.
          itemDisplayCtrl.SetValue( WidthProperty,
                                    fixedPlayerControlsWidth );
          itemDisplayCtrl.SetValue( DockProperty,
                                    Dock.Left );

          IsItemDisplayVariablePanelStackedHorizontally = true;
        }
        else
        {
          if( Children[ 0 ] != playerCtrl )
          {
            Children.Clear();
            Children.Add( playerCtrl );
            Children.Add( itemDisplayCtrl );
          }

          playerCtrl.SetValue( DockProperty,
                               Dock.Bottom );
          playerCtrl.SetValue( MarginProperty,
                               new Thickness( left: 0.0,
                                              top: 0.0,
                                              right: 0.0,
                                              bottom: 0.0 ) );

          // NaN restores automatic width, undoing the fixed width from the wide layout.
          itemDisplayCtrl.SetValue( WidthProperty,
                                    Double.NaN );
          itemDisplayCtrl.SetValue( DockProperty,
                                    Dock.Top );

          IsItemDisplayVariablePanelStackedHorizontally = false;
        }
      }

      // Runs on every size change; with no children it resets MinHeight to 0.
      RecalculateMinHeight();

      base.OnRenderSizeChanged( sizeInfo );
    }

    #endregion

    public void RecalculateMinHeight()
    {
      if( Children.Count > 0 )
      {
        double newHeight = 0.0;
        for( int i = 1; i < Children.Count; ++i )
        {
          newHeight += (Double)Children[ i ].GetValue( MinHeightProperty );
        }
        // Children[0] is the item display after the wide reorder, but the total is the same either
        // way because every child's MinHeight is summed.
        double playerCntrHeight = (Double)Children[ 0 ].GetValue( MinHeightProperty );
        // IsHorizontal returns false, so the summing branch always runs: MinHeights of 120 and 300
        // give 420.
        if( IsHorizontal() )
        {
          newHeight = Math.Max( playerCntrHeight,
                                newHeight );
        }
        else
        {
          newHeight += playerCntrHeight;
        }
        MinHeight = newHeight;
      }
      else
      {
        MinHeight = 0.0;
      }
    }

    public bool IsHorizontal() => false;
  }
}
