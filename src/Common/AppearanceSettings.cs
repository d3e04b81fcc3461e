using System;

namespace CytaRo.Common
{
    /// <summary>
    /// Appearance values that views take by x:Static: the animation played where a site has no
    /// favicon comes with the skin, so the skin loading sets it (empty until then).
    /// </summary>
    public static class AppearanceSettings
    {
        public static Uri FavIconNotFoundVideoPath { get; set; }
    }
}
