// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaImprovements.PluginInterfaces.Video.SuperResolution
{
    public partial interface ISuperResolutionPluginFeatures
    {
        bool SupportsFaceRestoration { get; set; }
    }
}
