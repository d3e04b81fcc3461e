/*
 * Returns the first error message of the first job whose Type matches the given parameters' Type,
 * or null when no job matches or it has no error.
 */
using System.Linq;
using CytaRo.Converters;
using ImproveFiles;

namespace CytaRo
{
    public class JobErrorMessageMultiConverter : OneWayMultiConverter<IImproverParams, ImprovementJobCollection>
    {
        protected override object Convert(IImproverParams improverParams, ImprovementJobCollection jobs, object parameter)
        {
            return jobs.FirstOrDefault(j => improverParams.Type == j.Type)?.ImproverData.FirstError?.ErrorMessage;
        }
    }
}
