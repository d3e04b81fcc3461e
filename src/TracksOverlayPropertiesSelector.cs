/*
 * Property selectors that treat album items that have a cover differently and defer to
 * CmfPropertiesSelector for everything else.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using SearchMusic;
using System.Windows;

namespace CytaRo
{
    public class TracksMoreButtonPropertiesSelector : CmfPropertiesSelector
    {
        public override bool? IsVisible(object item, DependencyObject container)
        {
            // An album item with a cover hides the element; an album without a cover, and any
            // other item, defer to the base.
            if (item is ListView_AlbumBase albumCover)
                if (albumCover.AlbumCover != null)
                    return false;
            return base.IsVisible(item, container);
        }
    }

    public class TracksOverlayPropertiesSelector : CmfPropertiesSelector
    {
        public override bool? IsVisible(object item, DependencyObject container)
        {
            if (item is ListView_AlbumBase albumCover)
                if (albumCover.AlbumCover != null)
                    return false;
            return base.IsVisible(item, container);
        }

        public override HorizontalAlignment? GetHorizontalAlignment(object item, DependencyObject container)
        {
            // Album items with a cover are also aligned left; all other items use the base
            // alignment.
            if (item is ListView_AlbumBase albumCover)
                if (albumCover.AlbumCover != null)
                    return HorizontalAlignment.Left;
            return base.GetHorizontalAlignment(item, container);
        }
    }
}
