/*
 * Shows a modal text dialog on top of the application's main window that closes itself after a
 * countdown or when its button is clicked. Loading the window starts a one-second timer; each tick
 * lowers the counter, refreshes the button caption and, at zero, stops the timer and closes the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using Microsoft.Win32.TaskScheduler;

namespace BelsaTra.LicenseDialogs
{
  /// <summary>
  /// Interaction logic for FeatureActivationDlg.xaml
  /// </summary>
  public partial class FeatureActivationDlg : WPFWindow
  {
    /// <summary>
    /// Seconds left before closing: the caption shows 5 on load, and the fifth tick brings it to 0
    /// and closes the window.
    /// </summary>
    int autoCloseCounter = 5;
    
    public FeatureActivationDlg()
    {
      InitializeComponent();
    }

    public static void ShowFeatureActivationDlg(string featureActivationDlgText)
    {
      FeatureActivationDlg MessageBoxInstance = new FeatureActivationDlg();
      MessageBoxInstance.FeatureActivationText.Text = featureActivationDlgText;

      MessageBoxInstance.Owner = Application.Current.MainWindow;
      MessageBoxInstance.ShowDialog();
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      UpdateCloseButton();

      System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
      timer.Interval = new TimeSpan(0, 0, 1);
      timer.Tick += new EventHandler(timer_Tick);
      timer.Start();
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      autoCloseCounter --;
      UpdateCloseButton();
      if (autoCloseCounter == 0)
      {
        var timer = (System.Windows.Threading.DispatcherTimer)sender;
        timer.Stop();
        this.Close();
      }
    }

    private void UpdateCloseButton()
    {
      if (GUIUtils.ExistsResource("FeatureActivationDlg_CloseButton"))
      {
        string btnText = GUIUtils.GetStringResource("FeatureActivationDlg_CloseButton");
        // Any {0} placeholder in the resource text receives the remaining seconds; without that
        // resource the button keeps its markup content.
        btnClose.Content = string.Format(btnText, autoCloseCounter);
      }
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }
  }
}
