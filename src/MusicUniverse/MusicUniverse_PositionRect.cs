/*
 * Plain ContentControl subclass with no members of its own, giving the music universe position
 * rectangle its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MusicUniverse
{
    public class MusicUniverse_PositionRect : ContentControl
    {
        public MusicUniverse_PositionRect()
            : base()
        {
        }
    }
}
