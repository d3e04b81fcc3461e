using System;
using System.Windows;
using System.Windows.Controls;
using ManagedInterfaces;
using TormeraComponents.Favorites;

namespace CytaRo.Favorites
{
    /// <summary>
    /// Shows the active favourites list (music style) of a tab; CanShowFavlist filters the lists
    /// that may be shown.
    /// </summary>
    public class MusicStyleControl : ContentControl
    {
        public static readonly DependencyProperty CanShowFavlistProperty =
            DependencyProperty.Register(nameof(CanShowFavlist), typeof(Func<FavoriteListItem, bool>), typeof(MusicStyleControl));

        public static readonly DependencyProperty TormeraTabViewProperty =
            DependencyProperty.Register(nameof(TormeraTabView), typeof(TormeraTabViews), typeof(MusicStyleControl), new PropertyMetadata(TormeraTabViews.Undefined));

        /// <summary>Decides for each favourites list whether it may be shown; null shows all.</summary>
        public Func<FavoriteListItem, bool> CanShowFavlist
        {
            get { return (Func<FavoriteListItem, bool>)GetValue(CanShowFavlistProperty); }
            set { SetValue(CanShowFavlistProperty, value); }
        }

        public TormeraTabViews TormeraTabView
        {
            get { return (TormeraTabViews)GetValue(TormeraTabViewProperty); }
            set { SetValue(TormeraTabViewProperty, value); }
        }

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
