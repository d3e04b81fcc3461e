// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaImprovements.HardwareInfo
{
    public partial interface IGpuDevice
    {
        MediaImprovements.HardwareInfo.Capabilities Capabilities { get; set; }
    }

    public partial class Capabilities
    {
        public int DedicatedMemory { get; set; }
    }

}
