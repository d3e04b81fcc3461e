// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.AudioEffects.EffectModel
{
    public partial class Effect
    {
        public void ApplyPreset(ImproveFiles.AudioEffects.EffectModel.Preset preset)
        {
        }
    }

    public partial class Parameter
    {
    }

    public partial class Preset
    {
    }
}
