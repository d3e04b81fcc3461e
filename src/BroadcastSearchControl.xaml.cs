/*
 * A search box user control that exposes two string dependency properties for its XAML to bind to:
 * a grayed hint text and the search text itself.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace CytaRo
{
  public partial class BroadcastSearchControl : UserControl
  {
    #region Properties

    public static readonly DependencyProperty GrayedTextProperty =
        DependencyProperty.Register(nameof(GrayedText), typeof(String), typeof(BroadcastSearchControl));

    public String GrayedText
    {
      get { return (String)GetValue(GrayedTextProperty); }
      set { SetValue(GrayedTextProperty, value); }
    }

    /// <summary>
    /// SearchText binds two-way by default, so a plain binding in XAML pushes what the user types
    /// back to the source without Mode=TwoWay; its default value is null.
    /// </summary>
    public static readonly DependencyProperty SearchTextProperty =
        DependencyProperty.Register(nameof(SearchText), typeof(String), typeof(BroadcastSearchControl),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public String SearchText
    {
      get { return (String)GetValue(SearchTextProperty); }
      set { SetValue(SearchTextProperty, value); }
    }

    #endregion Properties

    #region Public Methods

    public BroadcastSearchControl()
    {
      InitializeComponent();
    }

    #endregion Public Methods
  }
}
