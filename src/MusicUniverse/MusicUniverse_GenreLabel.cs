/*
 * Genre label item for the music universe, a MusicUniverseItem subclass built around a
 * MusicUniverseBaseItem data model.
 */
using TormeraComponents;

namespace CytaRo.MusicUniverse
{
    public class MusicUniverse_GenreLabel : MusicUniverseItem
    {
        public MusicUniverse_GenreLabel(MusicUniverseBaseItem dataModel)
        : base(dataModel)
        {
        }

        /// <summary>
        /// Overriding the default style key makes WPF look up a theme style keyed by this type,
        /// instead of using the base item's style.
        /// </summary>
        static MusicUniverse_GenreLabel()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MusicUniverse_GenreLabel), new System.Windows.FrameworkPropertyMetadata(typeof(MusicUniverse_GenreLabel)));
        }
    }
}
