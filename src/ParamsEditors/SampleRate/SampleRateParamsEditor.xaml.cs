using ImproveFiles;
using ImproveFiles.SampleRate;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.ParamsEditors.SampleRate
{
    public partial class SampleRateParamsEditor : ParamsEditorBase
    {
        private void ViewOptionsRadioMenuItem_Checked(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext must be an encoding type; other senders or view models
            // are ignored.
            if(Vm is ImproveFiles.SampleRate.ParamsEditorVm paramsEditorVm &&
               sender is FrameworkElement fe &&
               fe.DataContext is SampleRateEncodingType encodingType)
                paramsEditorVm.EncodingTypes.Selected = encodingType;
        }
    }
}
