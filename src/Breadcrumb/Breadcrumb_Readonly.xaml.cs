/*
 * Read-only breadcrumb control whose only code-behind is a bindable LabelText string property,
 * which defaults to empty, plus a constructor that loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Breadcrumb
{
  public partial class Breadcrumb_Readonly : UserControl
  {
    #region Dependency properties

    public static readonly DependencyProperty LabelTextProperty =
    DependencyProperty.Register( nameof( LabelText ),
                                 typeof( string ),
                                 typeof( Breadcrumb_Readonly ),
                                 new PropertyMetadata( string.Empty ) );

    public string LabelText
    {
      get => (string)GetValue( LabelTextProperty );
      set => SetValue( LabelTextProperty,
                       value );
    }

    #endregion

    #region Construction

    public Breadcrumb_Readonly()
    {
      // InitializeComponent must run first so that the named elements of the markup exist.
      InitializeComponent();
    }

    #endregion
  }
}
