/*
 * Generic editor for job types without a dedicated editor; it only loads its XAML layout.
 */
using ImproveFiles;

namespace CytaRo.ParamsEditors
{
    public partial class FallbackParamsEditor : ParamsEditorBase
    {
        public FallbackParamsEditor(ImprovementJob job) : base(job)
        {
            InitializeComponent();
        }
    }
}
