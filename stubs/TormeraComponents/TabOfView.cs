// Stand-in for the product's TormeraComponents library: only the members that this program uses.
// (Which tab shows each view, as the main window's tab switching asks it.)

namespace TormeraComponents
{
    public partial class MainWndStatus
    {
        /// <summary>
        /// The views that the main window's tabs show, each with its tab; a tab's first view is the one
        /// its button opens until another view of it was shown.
        /// </summary>
        internal static readonly System.Collections.Generic.Dictionary<ManagedInterfaces.TormeraTabViews, ManagedInterfaces.TormeraTabs> TabOfView =
            new System.Collections.Generic.Dictionary<ManagedInterfaces.TormeraTabViews, ManagedInterfaces.TormeraTabs>
        {
            { ManagedInterfaces.TormeraTabViews.Dashboard, ManagedInterfaces.TormeraTabs.Dashboard },
            { ManagedInterfaces.TormeraTabViews.Music, ManagedInterfaces.TormeraTabs.MusicStore },
            { ManagedInterfaces.TormeraTabViews.WishList, ManagedInterfaces.TormeraTabs.MusicStore },
            { ManagedInterfaces.TormeraTabViews.Radio, ManagedInterfaces.TormeraTabs.Radio },
            { ManagedInterfaces.TormeraTabViews.Podcast, ManagedInterfaces.TormeraTabs.Podcast },
            { ManagedInterfaces.TormeraTabViews.TV, ManagedInterfaces.TormeraTabs.TV },
            { ManagedInterfaces.TormeraTabViews.Converter, ManagedInterfaces.TormeraTabs.Converter },
            { ManagedInterfaces.TormeraTabViews.Convert, ManagedInterfaces.TormeraTabs.Converter },
            { ManagedInterfaces.TormeraTabViews.CaptureVideo, ManagedInterfaces.TormeraTabs.CaptureVideo },
            { ManagedInterfaces.TormeraTabViews.CaptureMusic, ManagedInterfaces.TormeraTabs.CaptureMusic },
            { ManagedInterfaces.TormeraTabViews.TormeraApps, ManagedInterfaces.TormeraTabs.TormeraApps },
            { ManagedInterfaces.TormeraTabViews.Playlists, ManagedInterfaces.TormeraTabs.Playlists },
            { ManagedInterfaces.TormeraTabViews.Music_Tracks, ManagedInterfaces.TormeraTabs.Music },
            { ManagedInterfaces.TormeraTabViews.MediaAudiosExplorer, ManagedInterfaces.TormeraTabs.MediaAudiosExplorer },
            // "fold tabs" shows the item display alone, in a tab of its own
            { ManagedInterfaces.TormeraTabViews.ItemDisplay, ManagedInterfaces.TormeraTabs.ItemDisplay },
            // the improvements tab (the tool tab) shows both improve views; its button opens the video one
            { ManagedInterfaces.TormeraTabViews.IMPROVE_VIDEO_TAB_VIEW, ManagedInterfaces.TormeraTabs.Tool },
            { ManagedInterfaces.TormeraTabViews.IMPROVE_AUDIO_TAB_VIEW, ManagedInterfaces.TormeraTabs.Tool },
        };

        public static ManagedInterfaces.TormeraTabs getTabTypeFromValidViewType(object tabView)
        {
            return tabView is ManagedInterfaces.TormeraTabViews view && TabOfView.TryGetValue(view, out var tab) ? tab : default;
        }

        public bool isValidTabViewSelection(object tabView)
        {
            return tabView is ManagedInterfaces.TormeraTabViews view && TabOfView.ContainsKey(view);
        }
    }

    public partial class LastActiveViewsMap
    {
        /// <summary>Each tab starts on its first view.</summary>
        public LastActiveViewsMap()
        {
            foreach (var viewAndTab in MainWndStatus.TabOfView)
            {
                if (!ContainsKey(viewAndTab.Value))
                    this[viewAndTab.Value] = viewAndTab.Key;
            }
        }
    }
}
