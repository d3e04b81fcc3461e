/*
 * Contract for types that apply a given CSkin to themselves.
 */
using BelsaTra.SkinParser;

namespace CytaRo
{
    interface ISkinnable
    {
        void LoadSkin(CSkin skin);
    }
}
