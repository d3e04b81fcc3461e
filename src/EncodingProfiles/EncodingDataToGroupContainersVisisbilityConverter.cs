using TormeraComponents;
using CytaRo.Converters;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CytaRo.EncodingProfiles
{
    using EncodingData = TormeraComponents.EncodingGroupManager;

    // shows group containers only in global view, if groups are set and none of them is a Channels group
    class EncodingDataToGroupContainersVisisbilityConverter 
        : OneWayMultiConverter<bool, IEnumerable<EncodingData>>
    {
        /// <summary>
        /// Shows the containers only in the global view, when at least one group exists and none of
        /// them is a Channels group.
        /// </summary>
        protected override object Convert(bool isGlobalView, IEnumerable<EncodingData> encodingGroups, object parameter)
        {
            Visibility result;
            if (isGlobalView)
            {
                // The groups are enumerated twice, and a null collection would throw here.
                result = encodingGroups.Any() && !encodingGroups.Any(g => g.GroupData.GroupType == EncodingGroupType.Channels)
                    ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                result = Visibility.Collapsed;
            }

            return result;
        }
    }
}
