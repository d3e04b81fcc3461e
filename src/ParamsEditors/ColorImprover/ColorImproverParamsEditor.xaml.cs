/*
 * Code-behind for the color improvement parameters editor. The constructor passes the job to
 * ParamsEditorBase and then builds the XAML-defined UI, and the class adds no logic of its own.
 */
using TormeraComponents;
using CytaRo.ParamsEditors.VideoImprover;
using ImproveFiles;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using System.Windows;
using ImproveFiles.MultiplyFps;
using ImproveFiles.ColorImprover;

namespace CytaRo.ParamsEditors.ColorImprover
{
    /// <summary>
    /// Interaction logic for ColorImproverParamsEditor.xaml
    /// </summary>
    public partial class ColorImproverParamsEditor : ParamsEditorBase
    {
        public ColorImproverParamsEditor(ImprovementJob job) : base(job)
        {
            InitializeComponent();
        }

    }
}
