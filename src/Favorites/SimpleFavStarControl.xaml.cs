/*
 * Shows a favorite star for a TV or podcast item, taking its state from FavoritesBusinessLogic
 * rather than from bindings. updateFavoriteState sets IsFavored and IsSubscribed, and it runs
 * whenever FavUID changes or DummyStateObject receives a new value. On Loaded, the control binds
 * DummyStateObject to a change property of BindingNotifier, so favorites changes made elsewhere
 * refresh it. FavColorByUidConverter picks a favorites list's brush by its UID.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Data;

using TormeraComponents.Favorites;
using TormeraComponents;

namespace CytaRo.Favorites {
public partial class SimpleFavStarControl : UserControl {
    public static readonly DependencyProperty FavUIDProperty = DependencyProperty.Register(nameof(FavUID), typeof(string), typeof(SimpleFavStarControl), new PropertyMetadata(string.Empty, (d, e) => (d as SimpleFavStarControl).updateFavoriteState()));
    public static readonly DependencyProperty IsPodcastProperty = DependencyProperty.Register(nameof(IsPodcast), typeof(bool), typeof(SimpleFavStarControl), new PropertyMetadata(false));
    public static readonly DependencyProperty IsFavoredProperty = DependencyProperty.Register(nameof(IsFavored), typeof(bool), typeof(SimpleFavStarControl));
    public static readonly DependencyProperty IsSubscribedProperty = DependencyProperty.Register(nameof(IsSubscribed), typeof(bool), typeof(SimpleFavStarControl));
    /// <summary>
    /// Its value is never used; its change callback serves as the refresh hook for
    /// updateFavoriteState.
    /// </summary>
    public static readonly DependencyProperty DummyStateObjectProperty = DependencyProperty.Register(nameof(DummyStateObject), typeof(object), typeof(SimpleFavStarControl), new PropertyMetadata(null, (d, e) => (d as SimpleFavStarControl).updateFavoriteState()));
    public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register(nameof(PlacementTarget), typeof(FrameworkElement), typeof(SimpleFavStarControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
    public static readonly DependencyProperty StarSizeProperty = DependencyProperty.Register(nameof(StarSize), typeof(double), typeof(SimpleFavStarControl), new FrameworkPropertyMetadata(20d, FrameworkPropertyMetadataOptions.AffectsMeasure));

	#region CONSTRUCTOR *******************************

    public SimpleFavStarControl() {
        InitializeComponent();
        // The notifier binding is made on Loaded rather than here, so an IsPodcast value set in
        // XAML is already applied when the source property is chosen. Each later Loaded replaces
        // the binding.
        Loaded += SimpleFavStarControl_Loaded;
    }

    #endregion CONSTRUCTOR ****************************

	#region NON-PUBLIC METHODS ************************

    private void SimpleFavStarControl_Loaded(object sender, RoutedEventArgs e) => createDummyBinding();

    private void createDummyBinding() {
        // IsPodcast is read only at this point. Podcast controls follow PodcastFavoritesChanged
        // and others follow TvFavoritesChanged, and later changes to IsPodcast do not switch the
        // source.
        _ = SetBinding(DummyStateObjectProperty, new Binding(IsPodcast ? nameof(BindingNotifier.PodcastFavoritesChanged) : nameof(BindingNotifier.TvFavoritesChanged)){Source=BindingNotifier.Instance, Converter = new DummyStateObjectConverter()});
    }

	#endregion NON-PUBLIC METHODS *********************

    #region PUBLIC VARIABLES AREA *********************

    public string FavUID {
        get => (string) GetValue(FavUIDProperty);
        set => SetValue(FavUIDProperty, value);
    }
    public bool IsPodcast {
        get => (bool) GetValue(IsPodcastProperty);
        set => SetValue(IsPodcastProperty, value);
    }
    public bool IsFavored {
        get => (bool) GetValue(IsFavoredProperty);
        private set => SetValue(IsFavoredProperty, value);
    }
    public bool IsSubscribed {
        get => (bool) GetValue(IsSubscribedProperty);
        private set => SetValue(IsSubscribedProperty, value);
    }
    public int DummyStateObject {
        get => (int) GetValue(DummyStateObjectProperty);
        private set => SetValue(DummyStateObjectProperty, value);
    }
    private void updateFavoriteState() {
        // With a null or empty FavUID, IsFavored and IsSubscribed keep their previous values.
        // Otherwise a single call returns the favored flag and reports the subscription through
        // its out parameter.
        if(!string.IsNullOrEmpty(FavUID)) {
            bool podcastSubscribed;
            IsFavored = FavoritesBusinessLogic.Instance.isTvOrPodcastFavored(IsPodcast, FavUID, out podcastSubscribed);
            IsSubscribed = podcastSubscribed;
        }
    }
    public FrameworkElement PlacementTarget {
        get => (FrameworkElement) GetValue(PlacementTargetProperty);
        set => SetValue(PlacementTargetProperty, value);
    }
    public double StarSize {
        get => (double) GetValue(StarSizeProperty);
        set => SetValue(StarSizeProperty, value);
    }

    /// <summary>
    /// Returns a new object on each source notification. A fresh reference never equals the old
    /// value, so the DummyStateObject change callback fires every time.
    /// </summary>
    private class DummyStateObjectConverter : IValueConverter {
        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return new object();
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
	}

    #endregion PUBLIC VARIABLES AREA ******************


}
public class FavColorByUidConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        var uid = value as string;
        // Matches the UID case-insensitively against all favorites lists and uses the first
        // match's ColorIndex to pick a brush from ColorsCollection. With no match, the brush is
        // gray.
        FavoriteListItem favorite = FavoritesDataModel.Instance.AllFavLists.FirstOrDefault(f => string.Equals(f.Uid, uid, StringComparison.OrdinalIgnoreCase));
        if(favorite != null)
            return ColorsCollection.Instance[favorite.ColorIndex].FavStyleBrush;
        return System.Windows.Media.Brushes.Gray;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        throw new NotImplementedException();
    }
}
}
