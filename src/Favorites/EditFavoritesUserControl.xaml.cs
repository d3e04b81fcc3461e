using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo.Favorites
{
    /// <summary>
    /// The favoured artists and streams of the favourites list that is its DataContext (the list
    /// chosen in EditStylesWindow), each in its own list.
    /// </summary>
    public partial class EditFavoritesUserControl : UserControl
    {
        public EditFavoritesUserControl()
        {
            InitializeComponent();
        }

        /// <summary>The items selected in both lists; EditStylesWindow drags them to another favourites list.</summary>
        public IEnumerable<IFavoriteItem> SelectedItems
        {
            get { return ArtistsListBox.SelectedItems.OfType<IFavoriteItem>().Concat(StreamsListBox.SelectedItems.OfType<IFavoriteItem>()); }
        }
    }
}
