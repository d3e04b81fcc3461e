using System;
using System.Windows;
using System.Windows.Controls;
using ManagedInterfaces;
using TormeraComponents.Favorites;

namespace CytaRo.Favorites
{
    /// <summary>
    /// Shows the active favourites list (music style) of a tab on a button.
    /// </summary>
    public class MusicStyleControl : ContentControl
    {
        /// <summary>Which favourites lists may be shown (the view sets it; this plain form shows the active list only).</summary>
        public Func<FavoriteListItem, bool> CanShowFavlist { get; set; }

        /// <summary>The view the tab shows (the view sets it on each activation).</summary>
        public TormeraTabViews TormeraTabView { get; set; }

        /// <summary>Raised when the show button is clicked: the user asks to see the active list in the tab.</summary>
        public event RoutedEventHandler ShowButtonClick;

        public MusicStyleControl()
        {
            var showButton = new Button();
            showButton.SetBinding(ContentProperty, new System.Windows.Data.Binding("ActiveList.Name") { Source = FavoritesDataModel.Instance });
            showButton.Click += (s, e) => ShowButtonClick?.Invoke(this, e);
            Content = showButton;
        }
    }
}
