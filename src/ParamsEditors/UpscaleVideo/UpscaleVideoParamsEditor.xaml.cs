/*
 * Editor for video upscaling jobs. A button opens the face settings dialog for the job's upscale
 * business logic. On load, when exactly one parameter set is selected in the enclosing job screen,
 * it swaps the execute button's template for a price template.
 */
using CytaRo.ParamsEditors.VideoImprover;
using ImproveFiles;
using ImproveFiles.VideoImprover;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.UpscaleVideo
{
    public partial class UpscaleVideoParamsEditor : ParamsEditorBase
    {
        public UpscaleVideoParamsEditor(ImprovementJob job) : base(job)
        {
            InitializeComponent();
        }

        private void settingsButton_Click(object sender, RoutedEventArgs e)
        {
            // The cast assumes the job's business logic is the upscale type.
            FaceParamsDialog.OpenDialog((ImproveFiles.UpscaleVideo.ParamsEditorBs)BusinessLogic);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Needs a video view model and an ancestor ConfigureJobUserControl with exactly one
            // selected parameter set. Otherwise the button keeps its template.
            if (Vm is VideoParamsEditorVm &&
                GUIUtils.FindAncestor<ConfigureJobUserControl>(this) is { Vm.SelectedParams.Count: 1 } configureJobUserControl)
                configureJobUserControl.executeNowButton.ContentTemplate = Resources["Template_UpscalePrice"] as DataTemplate;
        }
    }
}
