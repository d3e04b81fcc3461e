/*
 * Reports whether a given improver parameter set is in a bound collection, yielding true only when
 * the collection contains it.
 */
using ImproveFiles;
using BelsaTra.Utils;
using System;
using System.Linq;
using CytaRo.Converters;

namespace CytaRo
{
    public class IsImproverParamsSelectedConverter : Converters.OneWayMultiConverter<System.Collections.Generic.IEnumerable<IImproverParams>, IImproverParams>
    {
        protected override object Convert(System.Collections.Generic.IEnumerable<IImproverParams> list, IImproverParams value, object parameter)
        {
            return list.Contains(value);
        }
    }
}
