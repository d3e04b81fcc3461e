/*
 * Code-behind for the face restoration parameters editor. The constructor hands the job to
 * ParamsEditorBase and builds the XAML-defined UI, and nothing else happens here.
 */
using TormeraComponents;
using CytaRo.ParamsEditors.VideoImprover;
using ImproveFiles;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using System.Windows;
using ImproveFiles.MultiplyFps;
using ImproveFiles.FaceRestoration;

namespace CytaRo.ParamsEditors.FaceRestoration
{
    /// <summary>
    /// Interaction logic for FaceRestorationParamsEditor.xaml
    /// </summary>
    public partial class FaceRestorationParamsEditor : ParamsEditorBase
    {
        public FaceRestorationParamsEditor(ImprovementJob job) : base(job)
        {
            InitializeComponent();
        }

    }
}
