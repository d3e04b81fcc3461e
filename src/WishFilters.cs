/*
 * Command-menu filters for wishing and unwishing items. Both require
 * TormeraInfo.Instance.HasWishes and reject special compilation items, and they differ only in the
 * isWished check.
 */
using TormeraComponents;
using SearchMusic;
using Wishlist;

namespace CytaRo
{
    public class WishItemFilter : BelsaTra.RSControls.CommandMenuFramework.ItemFilter<IWishableItem>
    {
        protected override bool PassItem(IWishableItem item) => CanWishItem(item);

        public static bool CanWishItem(IWishableItem item)
        {
            // An item that is not CompilationGuiItemData gives null here, which is not true, so it
            // passes the compilation check.
            return TormeraInfo.Instance.HasWishes && (item as CompilationGuiItemData)?.IsSpecialCompilationItem != true && !item.isWished();
        }
    }

    public class UnwishItemFilter : BelsaTra.RSControls.CommandMenuFramework.ItemFilter<IWishableItem>
    {
        protected override bool PassItem(IWishableItem item) => CanUnwishItem(item);

        public static bool CanUnwishItem(IWishableItem item)
        {
            return TormeraInfo.Instance.HasWishes && (item as CompilationGuiItemData)?.IsSpecialCompilationItem != true && item.isWished();
        }
    }
}
