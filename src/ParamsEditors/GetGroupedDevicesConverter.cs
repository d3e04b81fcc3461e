/*
 * Wraps a device list in a collection view grouped by each item's IsBest property, so a bound list
 * shows best and other devices in separate groups.
 */
using System.Collections;
using System.Windows.Data;

namespace CytaRo.ParamsEditors
{
    public class GetGroupedDevicesConverter : Converters.OneWayConverter<IList>
    {
        protected override object Convert(IList devices, object parameter)
        {
            ListCollectionView lcv = new ListCollectionView(devices);

            lcv.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ImproveFiles.AI.ComputeDeviceVm.IsBest)));
            return lcv;
        }
    }
}
