/*
 * Login form for one impediment shown in an ImpedimentsWindow. The data context supplies the
 * ILoginImpediment, each password change is copied into it, and Submit is enabled only while both
 * the user name and the password are non-empty. Submit and Cancel pass the impediment's id back to
 * the parent window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Utils;

using PluginsManager;
using RSWpfControls = BelsaTra.RSControls;

namespace CytaRo
{
  /// <summary>
  /// Interaktionslogik für LoginImpedimentUserControl.xaml
  /// </summary>
  public partial class LoginImpedimentUserControl : System.Windows.Controls.UserControl
  {
    public LoginImpedimentUserControl(ImpedimentsWindow wndParent)
    {
      this.InitializeComponent();
      m_Parent = wndParent;
    }

    /// <summary>
    /// PasswordBox.Password is not a dependency property and cannot be bound, so the value is
    /// copied into the impediment on every change.
    /// </summary>
    void passwordBoxPassw_PasswordChanged(object sender, RoutedEventArgs e)
    {
      this.buttonSubmit.IsEnabled = this.textBoxUsr.Text.Length > 0 && this.passwordBoxPassw.Password.Length > 0;
      if (null != m_LoginImpediment) m_LoginImpediment.password = this.passwordBoxPassw.Password;
    }

    private ILoginImpediment m_LoginImpediment = null;


    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      m_LoginImpediment = this.DataContext as ILoginImpediment;

      // Hidden rather than Collapsed keeps the retry label's layout space, so the form does not
      // shift when the label appears.
      if (m_LoginImpediment != null && m_LoginImpediment.isRetry)
        this.labelRetry.Visibility = Visibility.Visible;
      else
        this.labelRetry.Visibility = Visibility.Hidden;
    }

    private void buttonSubmit_Click(object sender, RoutedEventArgs e)
    {
      m_Parent.ImpedimentSubmit(m_LoginImpediment.id);
    }

    private void buttonCancel_Click(object sender, RoutedEventArgs e)
    {
      m_Parent.ImpedimentCancel(m_LoginImpediment.id);
    }

    private ImpedimentsWindow m_Parent;

    private void textBoxUsr_TextChanged(object sender, TextChangedEventArgs e)
    {
      this.buttonSubmit.IsEnabled = this.textBoxUsr.Text.Length > 0 && this.passwordBoxPassw.Password.Length > 0;
    }

    /// <summary>
    /// Handled on the whole control, so pressing Return in any field submits, but only while Submit
    /// is enabled.
    /// </summary>
    private void UserControl_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return)
        if (this.buttonSubmit.IsEnabled)
          buttonSubmit_Click(sender, e);
    }

    /// <summary>
    /// Lays out the user box before focusing it, sets both keyboard and logical focus, and moves
    /// the caret to the end of any prefilled name.
    /// </summary>
    public void SetInputFocus()
    {
      this.textBoxUsr.UpdateLayout();
      Keyboard.Focus(this.textBoxUsr);
      this.textBoxUsr.Focus();
      this.textBoxUsr.SelectionStart = this.textBoxUsr.Text.Length;
    }
  }
}
