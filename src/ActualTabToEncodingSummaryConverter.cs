/*
 * Converts the current tab into a display string: the capture profile manager's encoding summary
 * for that tab, or a localized unknown-output text when that summary is null or empty.
 */
using System;
using System.Collections.Generic;
using TormeraComponents;
using ManagedInterfaces;
using BelsaTra.Utils;
using CytaRo.Converters;

namespace CytaRo
{
    class ActualTabToEncodingSummaryConverter : CytaRo.Converters.OneWayMultiConverter<TormeraTabViews, List<IEncodingSettings>>
    {
        protected override object Convert(TormeraTabViews actualTab, List<IEncodingSettings> encodingSummaryList, object parameter)
        {
            string encodingSummary = EncodingProfileManagersHolder.Instance.CaptureProfileManager.GetTabEncodingSummary(actualTab);
            if (string.IsNullOrEmpty(encodingSummary))
                return GUIUtils.GetStringResource("EncodingQuality_Expected_UnknownOutputSummary_Text");
            else
                return encodingSummary;
        }
    }
}
