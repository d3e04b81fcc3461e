/*
 * Code-behind whose view model is the DataContext cast to ActivityFlowVm; the constructor builds
 * the XAML first, then starts the model's initialization without awaiting it.
 */
using System.Windows.Controls;

namespace CytaRo.DebuggingTool
{
    public partial class ActivityFlowPage : UserControl
    {
        public TormeraComponents.DebuggingTool.ActivityFlowVm ViewModel
            => (TormeraComponents.DebuggingTool.ActivityFlowVm)DataContext;

        public ActivityFlowPage()
        {
            InitializeComponent();
            ViewModel.InitializeAsync();
        }
    }
}
