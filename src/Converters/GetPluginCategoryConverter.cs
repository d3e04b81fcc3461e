/*
 * Maps a plugin category to its localized display name for one-way bindings, and returns an empty
 * string for any category other than General or Anime.
 */
using ImproveFiles.AI;
using BelsaTra.Utils;

namespace CytaRo.Converters
{
    public class GetPluginCategoryConverter : OneWayConverter<PluginVm.Categories>
    {
        protected override object Convert(PluginVm.Categories value, object parameter)
        {
            return value switch
            {
                PluginVm.Categories.General => GUIUtils.GetStringResource("UpscaleVideo_PluginCategory_General"),
                PluginVm.Categories.Anime => GUIUtils.GetStringResource("UpscaleVideo_PluginCategory_Anime"),
                _ => ""
            };
        }
    }
}
