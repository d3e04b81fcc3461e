/*
 * Builds an inline duplicates panel under a list item. On load it finds its ListBoxItem, ListBox
 * and items panel, and resolves the item's MediaTrack. It then binds the expanded content's width
 * and left offset to a width provider, and in some layouts also binds its top offset and the
 * item's bottom margin. It also gives ExpandedListBox a track-specific command menu and playlist.
 * The panel's measured height flows out through ExpandedHeight.
 */
using TormeraComponents;
using CytaRo.Converters;
using static CytaRo.MediaManager.ItemFilters;
using MediaManager;
using MediaManager.TabMusic;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.MediaManager;

public partial class DuplicatesControl: UserControl
{
    public enum WidthModes
    {
        SameAsParentContainer,
        SameAsItemsPanel,
    }


    public DuplicatesControl()
    {
        InitializeComponent();
    }


    public event EventHandler? ExpandedHeightChanged;
    public double ExpandedHeight
    {
        get => (double)GetValue(ExpandedHeightProperty);
        private set => SetValue(ExpandedHeightProperty, value);
    }
    /// <summary>
    /// Only ExpandedPanel_SizeChanged writes it; the callback raises ExpandedHeightChanged on each
    /// actual value change, so setting the same height again raises nothing.
    /// </summary>
    public readonly static DependencyProperty ExpandedHeightProperty = DependencyProperty.Register(
        name: nameof(ExpandedHeight),
        propertyType: typeof(double),
        ownerType: typeof(DuplicatesControl),
        typeMetadata: new(
            propertyChangedCallback: static (d, e) => (d as DuplicatesControl)!.OnExpandedHeightChanged(e)));
    private void OnExpandedHeightChanged(DependencyPropertyChangedEventArgs e)
        => ExpandedHeightChanged?.Invoke(this, EventArgs.Empty);


    public WidthModes WidthMode
    {
        get => (WidthModes)GetValue(WidthModeProperty);
        set => SetValue(WidthModeProperty, value);
    }
    /// <summary>
    /// Registered without metadata, so it defaults to SameAsParentContainer; it is read only when
    /// UserControl_Loaded runs.
    /// </summary>
    public static readonly DependencyProperty WidthModeProperty =
        DependencyProperty.Register(
            nameof(WidthMode), typeof(WidthModes), typeof(DuplicatesControl));


    public CommandMenu CommandMenu
    {
        get;
        private set;
    }


    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        var itemContainer = this.FindAncestor<ListBoxItem>();
        var listBox = itemContainer?.FindAncestor<ListBox>();
        var itemsPanel = listBox?.GetItemsPanel();
        // Setup stops, with no bindings made, unless the container has exactly one visual child
        // that is a FrameworkElement.
        if (VisualTreeHelper.GetChildrenCount(itemContainer) != 1 ||
            VisualTreeHelper.GetChild(itemContainer, 0) is not FrameworkElement stackPanel) return;
        // The data may be the track itself or a music-tab overview wrapper; anything else, or a
        // wrapper whose Source isn't a MediaTrack, gives null and ends setup below.
        MediaTrack? track = itemContainer?.DataContext switch
        {
            MediaTrack mediaTrack => mediaTrack,
            OverviewTrackItem_MusicTab overviewItem => overviewItem.Source as MediaTrack,
            _ => null
        };
        if (listBox == null ||
            itemsPanel == null ||
            track == null) return;

        FrameworkElement widthProvider = WidthMode switch
        {
            WidthModes.SameAsParentContainer => itemContainer!,
            WidthModes.SameAsItemsPanel => itemsPanel,
            _ => throw new ArgumentOutOfRangeException(nameof(WidthMode))
        };
        ExpandedContent.SetBinding(WidthProperty, new Binding(nameof(FrameworkElement.ActualWidth)) { Source = widthProvider });
        {
            // The converter negates this control's X inside the provider, shifting the content
            // back to the provider's left edge: a control 40 px in gives Canvas.Left -40.
            MultiBinding multiBinding = new()
            {
                Converter = new GetExpandedContentLeftMarginConverter(),
                Bindings =
                {
                    new Binding{ Source = this },
                    new Binding{ Source = widthProvider }
                }
            };
            ExpandedContent.SetBinding(Canvas.LeftProperty, multiBinding);
        }

        // Skipped only for a MaeWrapPanel in a non-Details view. Top is the item child's height
        // minus this control's Y within it: 60 and 20 give 40, the child's bottom edge.
        if (itemsPanel is not MaeWrapPanel maePanel ||
            maePanel.ViewMode == BroadcastViewsMode.ViewAs.Details)
        {
            MultiBinding multiBinding = new()
            {
                Converter = new GetExpandedContentTopMarginConverter(),
                Bindings =
                {
                    new Binding{ Source = this },
                    new Binding{ Source = stackPanel }
                }
            };
            ExpandedPanel.SetBinding(Canvas.TopProperty, multiBinding);
        }

        // Outside a MaeWrapPanel, the item reserves space below itself for the expanded panel only
        // while the track's duplicates are in edit mode: height 180 gives margin (0,0,0,180),
        // otherwise 0.
        if (itemsPanel is not MaeWrapPanel)
        {
            MultiBinding multiBinding = new()
            {
                Converter = new BottomMarginConverter(),
                Bindings =
                {
                    new Binding($"{nameof(MediaTrack.DuplicatesInfo)}.{nameof(DuplicatesInfo.IsInEditMode)}"){Source = track},
                    new Binding(nameof(ExpandedHeight)) { Source = this }
                }
            };
            stackPanel.SetBinding(MarginProperty, multiBinding);
        }

        // Prefers the DataContext of an overlay menu already on the list box over the list box's
        // own.
        object? dataContext = OverlayHelper.GetOverlayCommandMenu(listBox)?.DataContext ?? listBox.DataContext;
        var commandMenu = new CommandMenuTracks { DataContext = dataContext };
        CommandMenu = commandMenu;
        // Each duplicates filter in the new menu is replaced by a copy made for this track; ToList
        // snapshots the matches before they are reassigned.
        foreach (var subItem in commandMenu
            .AllChildren
            .Where(c => c.ItemFilter is ItemFilterDuplicates)
            .ToList())
            subItem.ItemFilter = (subItem.ItemFilter as ItemFilterDuplicates)!.Clone(track);
        OverlayHelper.SetOverlayCommandMenu(ExpandedListBox, commandMenu);

        CustomPlaylistForListBox playListForListBox = new (ExpandedListBox)
        {
            HasAutoPlayNextFeature = true,
            CanShuffle = false
        };
        CommonPlayListImpl.SetPlayList(ExpandedListBox, playListForListBox);
    }

    /// <summary>
    /// Width-only resizes are ignored, so ExpandedHeight changes only with the panel's height.
    /// </summary>
    private void ExpandedPanel_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (e.HeightChanged)
        {
            ExpandedHeight = e.NewSize.Height;
        }
    }

    private void ExpandedListBox_Loaded(object sender, RoutedEventArgs e)
    {
        ItemList_DetailsView.InitializeSimpleDragDrop(sender as ListBox);
    }




    private class BottomMarginConverter : OneWayMultiConverter<bool, double>
    {
        protected override object? Convert(bool isInEditMode, double expandedHeight, object? parameter)
            => new Thickness(
                0, 0, 0, 
                isInEditMode ? expandedHeight : 0);
    }
}
