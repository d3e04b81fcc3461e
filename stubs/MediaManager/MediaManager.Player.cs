// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.Player
{
    public partial class CustomLivePlayer
    {
        public static GlobalPlayer.ICustomLivePlayer Instance { get; set; }
    }
}
