// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace UVItemViewModel
{
    public enum ItemTemplateType
    {
        Empty,
        Category,
        MainCategory,
        Name,
        Text,
        SEPARATOR,
        MAE_CATEGORY,
        MAE_MAIN_CATEGORY,
        MAE_AV_CATEGORY,
        IMAGE,
        HEADER,
        Tag,
        AddTag,
        Action,
        File,
        Folder,
        Root,
        NORMAL,
    }

    public partial class ArtistUID
    {
    }

}
