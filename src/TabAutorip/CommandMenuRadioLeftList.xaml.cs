/*
 * Handlers for the left-side favorites list menu resolve the clicked item's related
 * RTListLeftSideFavlistItem entries to FavoriteListItem objects through FavoritesDataModel by
 * FavlistUid. They then rename or delete those lists, or open style editing for one of them. The
 * rename and delete handlers are async void and await FavoritesBusinessLogic calls.
 */
using System.Linq;
using System.Windows;
using TormeraComponents;
using TormeraComponents.Favorites;
using CytaRo.Favorites;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo.TabAutorip {
    public partial class CommandMenuRadioLeftList : CommandMenu {
        public CommandMenuRadioLeftList() {
            InitializeComponent();
        }

        private async void RenameStyle_Click(object sender, RoutedEventArgs e) {
            FavoriteListItem fli = FavoritesDataModel.Instance[(((sender as CommandMenuItem).FirstRelatedItem as RTListLeftSideFavlistItem))?.FavlistUid];

            // Nothing happens when no list resolves; the rename runs only after the dialog is
            // confirmed, using the name entered there.
            if (fli != null) {
                FavoriteListNameDialog dlg = new() {FavoritesListName = fli.Name};
                if (dlg.ShowDialog() == true)
                    await FavoritesBusinessLogic.Instance.RenameAsync(fli, dlg.FavoritesListName);
            }
        }

        private async void DeleteStyle_Click(object sender, RoutedEventArgs e) {
            var flis =
                ((sender as CommandMenuItem).RelatedItems as System.Collections.Generic.List<object>)?
                .OfType<RTListLeftSideFavlistItem>()
                .Select(i => FavoritesDataModel.Instance[i.FavlistUid])
                .Where(i => i != null)
                .ToList();
            
            // A single confirmation covers the resolved count, then the lists are deleted in
            // order, each awaited before the next begins.
            if (EditStylesWindow.ConfirmDeleteItems(flis.Count)) {
                foreach (FavoriteListItem fli in flis)
                    await FavoritesBusinessLogic.Instance.DeleteAsync(fli);
            }
        }

        private void EditStyles_Click(object sender, RoutedEventArgs e) {
            string uid = ((sender as CommandMenuItem).FirstRelatedItem as RTListLeftSideFavlistItem)?.FavlistUid;

            // When the lookup yields no list, EditStyles receives a null name.
            GlobalMenuFavoritesHelper.EditStyles(FavoritesDataModel.Instance[uid]?.Name);
        }
    }
}
