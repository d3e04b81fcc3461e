// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace DeviceEditorVm
{
    public partial class AddEditItem
    {
    }

    public partial class MediaSaveRulesVM
    {

        public int ErrorCount { get; set; }

        public string BaseFolder { get; set; }
        public MediaManager.Model.Device Device { get; set; }
    }
}
