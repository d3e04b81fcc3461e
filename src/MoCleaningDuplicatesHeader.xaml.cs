/*
 * Header control for the clean-duplicates mode. Clicks on both check boxes are forwarded as a
 * display-options change, and the end button is forwarded as leaving the mode, both to the
 * business logic given in init.
 */
using CytaRo;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for MoCleaningDuplicatesHeader.xaml
  /// </summary>
  public partial class MoCleaningDuplicatesHeader : UserControl
  {
    private MOP.IMoTabBusinessLogic businessLogic = null;

    public MoCleaningDuplicatesHeader()
    {
      InitializeComponent();

      checkShowAllDuplicates.Click += check_Click;
      checkShowReviewedFiles.Click += check_Click;

      buttonEnd.Click += new RoutedEventHandler(buttonEnd_Click);

    }


    /// <summary>
    /// Must be called before any click, since the handlers use businessLogic without a null check.
    /// </summary>
    public void init(MOP.IMoTabBusinessLogic businessLogic)
    {
      this.businessLogic = businessLogic;
    }
    #region events
    private void check_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      businessLogic.onDisplayOptionsChanged();
    }

    private void buttonEnd_Click(object sender, RoutedEventArgs e)
    {
      businessLogic.endCleanDuplicatesMode();
    }
    #endregion
  }

}
