/*
 * Subclass of EqualizerDataModel whose constructor presets all ten band volumes with fixed sample
 * values and switches the equalizer on.
 */
using TormeraComponents;

namespace CytaRo
{
    // EqualizerDataModel initial values from design values

    class EqualizerDesignDataModel : EqualizerDataModel
    {
        public EqualizerDesignDataModel()
        {
            VolumeValues = new double[] { -12, -6, 0, +6, +12, 10, 8, 2, -5, -12 };
            IsEqualizerActive = true;
        }
    }
}
