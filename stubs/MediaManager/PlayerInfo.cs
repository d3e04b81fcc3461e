// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace PlayerInfo
{
    public enum States
    {
        Paused,
        Error,
        Opening,
        Buffering,
        Reached,
        Playing,
    }
}
