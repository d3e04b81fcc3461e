/*
 * Code-behind for the face detection parameters editor. It passes the job to ParamsEditorBase and
 * then builds its XAML-defined UI, with no further logic.
 */
using TormeraComponents;
using CytaRo.ParamsEditors.VideoImprover;
using ImproveFiles;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using System.Windows;
using ImproveFiles.MultiplyFps;
using ImproveFiles.FaceDetection;

namespace CytaRo.ParamsEditors.FaceDetection
{
    /// <summary>
    /// Interaction logic for FaceDetectionParamsEditor.xaml
    /// </summary>
    public partial class FaceDetectionParamsEditor : ParamsEditorBase
    {
        public FaceDetectionParamsEditor(ImprovementJob job) : base(job)
        {
            InitializeComponent();
        }

    }
}
