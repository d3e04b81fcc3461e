
/*
 * Declares four role values, with Unknown as the zero default.
 */
namespace CytaRo.TabCapture.Audio.View
{
    public enum TargetSourceRole
    {
        Unknown,
        Center,
        Left,
        Right,
    }
}
