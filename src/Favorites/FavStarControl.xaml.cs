/*
 * Shows one star per favorites list that contains the item identified by FavUID, laid out either
 * in a row or in an arc around a PlacementTarget. A MultiBinding feeds FavUID and a notifier
 * object into GetFavListsMultiConverter to fill FavLists. As a result, the stars are recomputed
 * whenever the UID or the favorites data changes. MeasureOverride and
 * GetCanvasPositionMultiConverter share GetOffsetLinear, so the measured size matches the linear
 * star positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

using TormeraComponents.Favorites;
using TormeraComponents;
using ManagedInterfaces;

namespace CytaRo.Favorites {
public partial class FavStarControl : UserControl {

    /// <summary>
    /// A single instance that exists only to raise change notifications. When FavoritesDataModel
    /// reports DataChanged, it notifies Dummy, whose value is always null. That notification makes
    /// every binding on Dummy re-run its converter.
    /// </summary>
    private sealed class DummyObject : BindableObject {
        public static DummyObject Instance { get; } = new DummyObject();
        public object Dummy { get;  }
        private DummyObject() {
            FavoritesDataModel.Instance.DataChanged += FavoritesDataModel_DataChanged;
        }
        private void FavoritesDataModel_DataChanged(object sender, EventArgs e) {
            Notify(nameof(Dummy));
        }
    }

    public static readonly DependencyProperty FavUIDProperty = DependencyProperty.Register(nameof(FavUID), typeof(string), typeof(FavStarControl));
    public static readonly DependencyProperty FavListsProperty = DependencyProperty.Register(nameof(FavLists), typeof(IList<FavoriteListItem>), typeof(FavStarControl), new FrameworkPropertyMetadata(new List<FavoriteListItem>(), FrameworkPropertyMetadataOptions.AffectsMeasure));
    public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register(nameof(PlacementTarget), typeof(FrameworkElement), typeof(FavStarControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));
    public static readonly DependencyProperty StarSizeProperty = DependencyProperty.Register(nameof(StarSize), typeof(double), typeof(FavStarControl), new FrameworkPropertyMetadata(20d, FrameworkPropertyMetadataOptions.AffectsMeasure));

    static FavStarControl() {
        // Places the control in the top-right corner of its container unless the alignment is set
        // otherwise.
        VerticalAlignmentProperty.OverrideMetadata(typeof(FavStarControl), new FrameworkPropertyMetadata(VerticalAlignment.Top));
        HorizontalAlignmentProperty.OverrideMetadata(typeof(FavStarControl), new FrameworkPropertyMetadata(HorizontalAlignment.Right));
    }

    public FavStarControl() {
        InitializeComponent();
        // FavLists is not set directly. This binding recomputes it whenever FavUID changes or
        // DummyObject signals a change in the favorites data.
        var favListsBinding = new MultiBinding { Converter = new GetFavListsMultiConverter() };
        favListsBinding.Bindings.Add(new Binding(nameof(FavUID)) { Source = this });
        favListsBinding.Bindings.Add(new Binding(nameof(DummyObject.Dummy)) { Source = DummyObject.Instance });
        SetBinding(FavListsProperty, favListsBinding);
    }

	#region PUBLIC VARIABLES AREA **********************************************

    public string FavUID {
        get => (string) GetValue(FavUIDProperty);
        set => SetValue(FavUIDProperty, value);
    }

    public IList<FavoriteListItem> FavLists {
        get => (IList<FavoriteListItem>) GetValue(FavListsProperty);
        set => SetValue(FavListsProperty, value);
    }

    public FrameworkElement PlacementTarget {
        get => (FrameworkElement) GetValue(PlacementTargetProperty);
        set => SetValue(PlacementTargetProperty, value);
    }

    public double StarSize {
        get => (double) GetValue(StarSizeProperty);
        set => SetValue(StarSizeProperty, value);
    }

    private class GetFavListsMultiConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            var uid = values[0] as string;
            // Lists arrive in the reverse of AllFavLists order, and only those that mark uid as a
            // favorite are kept. Without a data model instance, the result is an empty list.
            return FavoritesDataModel.Instance?.AllFavLists.Reverse().Where(f => f.Favorites.IsFavorite(uid)).ToList() ?? new List<FavoriteListItem>();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
    protected override Size MeasureOverride(Size constraint) {
        // Children are measured, but their desired size is ignored because the size comes from the
        // star layout. With no lists, the control takes no space.
        base.MeasureOverride(constraint);
        var favlists = FavLists;
        if(favlists.Count == 0)
            return new Size();
        var target = PlacementTarget;
        var starSize = StarSize;
        // Without a placement target the stars sit in a row. For example, 3 lists with StarSize 20
        // give horizontal offsets 12, 6 and 0 and vertical offsets all 0, so the size is (12 - 0 +
        // 20) by (0 + 20) = 32 by 20. With a target, the control measures as a single star.
        if(target is null) {
            var wMin = favlists.Min(f => GetCanvasPositionMultiConverter.GetOffsetLinear(f, favlists, starSize, true));
            var wMax = favlists.Max(f => GetCanvasPositionMultiConverter.GetOffsetLinear(f, favlists, starSize, true));
            var hMin = favlists.Min(f => GetCanvasPositionMultiConverter.GetOffsetLinear(f, favlists, starSize, false));
            var hMax = favlists.Max(f => GetCanvasPositionMultiConverter.GetOffsetLinear(f, favlists, starSize, false));
            return new Size(wMax - wMin + starSize, hMax - hMin + starSize);
        }
        return new Size(starSize, starSize);
    }

    #endregion PUBLIC VARIABLES AREA *******************************************


}
public class GetFavUidConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        return FavorItemFilter.GetUid(value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        throw new NotImplementedException();
    }
}
public class GetCanvasPositionMultiConverter : IMultiValueConverter {

    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
        // ConverterParameter picks the axis. A value that System.Convert reads as true gives the
        // horizontal offset, while null gives false.
        bool isHorizontal = System.Convert.ToBoolean(parameter);
        // Expects the item, the list, the target size and the star size. An unset target size
        // selects the linear layout and a double selects the radial layout. Any other input gives
        // 0.
        if (values.Length == 4 && 
            values[0] is FavoriteListItem favList &&
            values[1] is IList<FavoriteListItem> favLists &&
            (values[2] is double || values[2] == System.Windows.DependencyProperty.UnsetValue) &&
            values[3] is double starSize) {
            if (values[2] == System.Windows.DependencyProperty.UnsetValue) {
				return GetOffsetLinear(favList, favLists, starSize, isHorizontal);
            } else {
                return GetOffsetRadial(favList, favLists, (double) values[2], starSize, isHorizontal);
            }
        }
        return 0;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
        throw new NotImplementedException();
    }

    public static double GetOffsetLinear(FavoriteListItem favList, IList<FavoriteListItem> favLists, double starSize, bool isHorizontal) {
        var i = favLists.IndexOf(favList);
        if (isHorizontal) {
            // Earlier items shift further right by 0.3 star widths per position, with the last
            // item at 0. An item missing from the list (index -1) lands one step beyond the first
            // item.
            return (favLists.Count - 1 - i) * starSize * 0.3;
        } else {
            return 0;;
        }
    }

    public static double GetOffsetRadial(FavoriteListItem favList, IList<FavoriteListItem> favLists, double targetSize, double starSize, bool isHorizontal) {
        var i = favLists.IndexOf(favList);
        // Items fan out from 45 degrees, 15 degrees per step from the middle index, on a circle of
        // half the target size. For 3 items, target 40 and star 20, item 0 is at 30 degrees, so x
        // = 10 - 20 * (1 - cos 30°) ≈ 7.32 and y = 20 * (1 - sin 30°) - 10 = 0.
        var center = (favLists.Count-1) / 2.0d;
        var angle = (45 + (i-center)*15) * Math.PI/180.0d;
        var r = targetSize/2;
        if (isHorizontal) {
            return (starSize/2) - (r) * (1 - Math.Cos(angle));
        } else {
            return (r) * (1 - Math.Sin(angle)) - (starSize/2);
        }
    }
}
}
