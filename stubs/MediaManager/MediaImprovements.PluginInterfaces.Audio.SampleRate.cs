// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaImprovements.PluginInterfaces.Audio.SampleRate
{
    public enum eSampleRateEncodingType
    {
        Complement,
        Overhaul,
    }
}
