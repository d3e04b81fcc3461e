/*
 * Options page for music streaming. Its constructor hides the streaming settings whenever the
 * music download tab is not allowed, and it hides the downloads section only when search is also
 * unavailable. So with search but no download tab, the downloads section stays visible.
 */
using TormeraComponents;
using ManagedConfig;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Options
{
    public partial class Page_MusicStreaming : PageBase
    {
        public Page_MusicStreaming()
        {
            InitializeComponent();

            if(!MainWndStatus.Instance.isTabAllowed(ManagedInterfaces.TormeraTabViews.MusicDownloadPage))
            {
                musicStreamingTabSettings.Visibility = Visibility.Collapsed;
            }

            if(!TormeraInfo.Instance.HasSearch &&
                    !MainWndStatus.Instance.isTabAllowed(ManagedInterfaces.TormeraTabViews.MusicDownloadPage))
            {
                sectionProcessing_Downloads.Visibility = Visibility.Collapsed;
            }
        }
    }
}
