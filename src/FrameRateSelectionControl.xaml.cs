/*
 * A WPF user control that loads its XAML layout and binds it to a newly created frame-rate view
 * model.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for FrameRateSelectionControl.xaml
    /// </summary>
    public partial class FrameRateSelectionControl : UserControl
    {
        public FrameRateSelectionControl()
        {
            InitializeComponent();
            // Each control instance creates its own view model, which its XAML bindings then
            // resolve against.
            DataContext = new TabCapture.Video.ViewModel.VideoFPSViewModel();
        }
    }
}
