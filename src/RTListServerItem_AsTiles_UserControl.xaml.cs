/*
 * A tile view for a server list item that exposes four dependency properties for XAML binding:
 * image height, image path, whether the image height is cropped, and whether a small station logo
 * is shown. Each CLR property only forwards to GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
  public partial class RTListServerItem_AsTiles_UserControl : UserControl
  {
    /// <summary>
    /// Registered without metadata, so its default is 0.
    /// </summary>
    public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(RTListServerItem_AsTiles_UserControl));
    /// <summary>
    /// The defaults are an empty path, no cropping and a visible logo.
    /// </summary>
    public static readonly DependencyProperty ImagePathProperty = DependencyProperty.Register("ImagePath", typeof(string), typeof(RTListServerItem_AsTiles_UserControl), new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty CropImageHeightProperty = DependencyProperty.Register("CropImageHeight", typeof(bool), typeof(RTListServerItem_AsTiles_UserControl), new PropertyMetadata(false));
    public static readonly DependencyProperty ShowSmallStationLogoProperty = DependencyProperty.Register("ShowSmallStationLogo", typeof(bool), typeof(RTListServerItem_AsTiles_UserControl), new PropertyMetadata(true));

    public RTListServerItem_AsTiles_UserControl()
    {
      // The helper is disposed right after InitializeComponent returns, so its scope covers only
      // that call.
      using (new BelsaTra.Utils.HpcHelperNET("RTListServerItem_AsTiles_UserControl.InitializeComponent"))
      {
          InitializeComponent();
      }
    }

    /// <summary>
    /// Bindings set the dependency property directly, so logic added to these setters would be
    /// bypassed.
    /// </summary>
    public double ImageHeight
    {
      get => (double)GetValue(ImageHeightProperty);
      set => SetValue(ImageHeightProperty, value);
    }

    public string ImagePath
    {
      get => (string)GetValue(ImagePathProperty);
      set => SetValue(ImagePathProperty, value);
    }

    public bool CropImageHeight
    {
      get => (bool)GetValue(CropImageHeightProperty);
      set => SetValue(CropImageHeightProperty, value);
    }

    public bool ShowSmallStationLogo
    {
      get => (bool)GetValue(ShowSmallStationLogoProperty);
      set => SetValue(ShowSmallStationLogoProperty, value);
    }
  }

}
