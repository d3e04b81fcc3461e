/*
 * One-way converter that returns the parameter editor ParamsEditorBase.Create builds for an
 * ImprovementJob.
 */
using CytaRo.Converters;
using CytaRo.ParamsEditors;
using ImproveFiles;

namespace CytaRo
{
    public class GetJobParamsEditorConverter : OneWayConverter<ImprovementJob>
    {
        protected override object Convert(ImprovementJob job, object parameter)
        {
            return ParamsEditorBase.Create(job);
        }
    }
}
