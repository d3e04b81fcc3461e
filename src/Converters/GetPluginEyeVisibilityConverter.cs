/*
 * Shows the eye icon for a marked plugin when the view lists more than one plugin or its preview
 * is on; otherwise it returns Hidden, which keeps the icon's layout space.
 */
using ImproveFiles.AI;
using System.Windows;

namespace CytaRo.Converters
{
    public class GetPluginEyeVisibilityConverter : OneWayMultiConverter<PluginCollection, PluginVm>
    {
        protected override object Convert(PluginCollection plugins, PluginVm plugin, object parameter)
        {
            return (plugins.Marked.Contains(plugin) && (plugins.View.Count > 1 || plugin.IsPreviewEnabled)) ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
