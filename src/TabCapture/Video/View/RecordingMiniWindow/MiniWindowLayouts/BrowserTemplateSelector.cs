/*
 * Picks the WPF data template for a list item: a CompatibleBrowser gets the internal or external
 * template depending on its IsInternal flag, and any other item, including null, gets the default
 * template.
 */
using TormeraCapture.Shared.Browsers;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow.MiniWindowLayouts
{
    public sealed class BrowserTemplateSelector : DataTemplateSelector
    {
        public DataTemplate InternalBrowsertemplate { get; set; }
        public DataTemplate ExternalBrowsertemplate { get; set; }
        public DataTemplate DefaultBrowsertemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is CompatibleBrowser browserItem)
            {
                // A template property left unset makes this return null for that case.
                if (browserItem.IsInternal)
                {
                    return InternalBrowsertemplate;
                }
                return ExternalBrowsertemplate;
            }
            return DefaultBrowsertemplate;
        }
    }
}
