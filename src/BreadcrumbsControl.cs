/*
 * Shows a breadcrumb trail for the current list or search, driven by the BreadcrumbItemsData
 * dependency property. Each change to that property rebuilds an inner data model that the root
 * panel is bound to. A plain string switches to search view, while a BreadcrumbItemsData object
 * supplies the trail, whose last item gives the logo, favorite and heading. Clicks on a crumb or
 * the clear button go to the handler passed to SetHandler; until then they do nothing.
 */
#pragma warning disable CS0612, CS8618
using TormeraComponents;
using TormeraComponents.Favorites;
using TormeraComponents.SearchProposal;
using ManagedInterfaces;
using MediaManager.TabMusic;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo;

public partial class BreadcrumbsControl : UserControl
{
    /// <summary>
    /// Null until SetHandler is called, so earlier clicks are ignored.
    /// </summary>
    private ISearchProposalsHandler? searchProposalsHandler;

    /// <summary>
    /// Each setter goes through SetAndNotify so the bound UI refreshes when a value changes.
    /// </summary>
    internal class BreadcrumbsControlDataModel : BindableObject
    {
        private bool isInSearchView;
        public bool IsInSearchView { get => isInSearchView; set => SetAndNotify(ref isInSearchView, value, nameof(IsInSearchView)); }

        private string? logoUrl;
        public string? LogoUrl { get => logoUrl; set => SetAndNotify(ref logoUrl, value, nameof(LogoUrl)); }

        private FavoriteListItem? favListItem;
        public FavoriteListItem? FavListItem { get => favListItem; set => SetAndNotify(ref favListItem, value, nameof(FavListItem)); }

        private IList<BreadcrumbItem>? _GUIBreadcrumbItems = new List<BreadcrumbItem>();
        public IList<BreadcrumbItem>? BreadcrumbItems { get => _GUIBreadcrumbItems; set => SetAndNotify(ref _GUIBreadcrumbItems, value, nameof(BreadcrumbItems)); }

        public string mainText = string.Empty;
        public string MainText { get => mainText; set => SetAndNotify(ref mainText, value, nameof(MainText)); }

        public string searchText = string.Empty;

        public string SearchText { get => searchText; set => SetAndNotify(ref searchText, value, nameof(SearchText)); }

        private object? iconObject;

        public object? IconObject { get => iconObject; set => SetAndNotify(ref iconObject, value, nameof(IconObject)); }
    }

    /// <summary>
    /// Created once and bound as the root panel's DataContext; the change handler mutates it rather
    /// than replacing it.
    /// </summary>
    private readonly BreadcrumbsControlDataModel dm = new();

    /// <summary>
    /// Typed as object because the callback accepts either a search string or a
    /// BreadcrumbItemsData.
    /// </summary>
    public static readonly DependencyProperty BreadcrumbItemsDataProperty =
       DependencyProperty.Register("BreadcrumbItemsData", typeof(object), typeof(BreadcrumbsControl),
         new PropertyMetadata(null,
            (d, e) => (d as BreadcrumbsControl)!.OnBreadcrumbItemsDataChanged(e)));

    public object BreadcrumbItemsData
    {
        get => GetValue(BreadcrumbItemsDataProperty);
        set => SetValue(BreadcrumbItemsDataProperty, value);
    }

    /// <summary>
    /// Only its nullness is read here: when null, the last crumb is dropped from the shown trail.
    /// </summary>
    public static readonly DependencyProperty MusicTabFilterVmProperty =
        DependencyProperty.Register("MusicTabFilterVm", typeof(FilterVm), typeof(BreadcrumbsControl),
        new PropertyMetadata(null));

    public FilterVm? MusicTabFilterVm
    {
        get => GetValue(MusicTabFilterVmProperty) as FilterVm;
        set => SetValue(MusicTabFilterVmProperty, value);
    }


    public BreadcrumbsControl()
    {
        InitializeComponent();

        rootPanel.DataContext = dm;
    }

    /// <summary>
    /// A string only sets search view and text, leaving the logo and crumbs as they were; any other
    /// value that is not BreadcrumbItemsData is ignored. Otherwise all fields are reset before
    /// refilling, so a shorter or empty trail leaves nothing stale.
    /// </summary>
    private void OnBreadcrumbItemsDataChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is string searchText)
        {
            dm.IsInSearchView = true;
            dm.SearchText = searchText;
            return;
        }

        if (e.NewValue is not BreadcrumbItemsData breadcrumbItemsData) return;

        dm.IsInSearchView = breadcrumbItemsData.IsSearchView;
        dm.SearchText = breadcrumbItemsData.SearchText;

        dm.LogoUrl = null;
        dm.FavListItem = null;
        dm.MainText = string.Empty;

        dm.BreadcrumbItems = new List<BreadcrumbItem>();

        var breadcrumbItems = breadcrumbItemsData.breadcrumbItems;
        if ((breadcrumbItems?.Count ?? 0) > 0)
        {
            if (!breadcrumbItemsData.IsSearchView)
            {
                // Outside search view the last crumb is the current level, so it becomes the
                // heading.
                var lastItem = breadcrumbItems!.Last();
                dm.LogoUrl = lastItem.LogoUrl;
                dm.FavListItem = lastItem.FavListItem;
                dm.MainText = lastItem.Text;
            }

            // Yes, we need the item for the currently active filter.
            // Next button on the right wants to know how to load the list
            if (MusicTabFilterVm == null) breadcrumbItems = breadcrumbItems!.Take(breadcrumbItems.Count - 1).ToList();

            // The flags are set on the item objects themselves, which are shared with the caller's
            // list. For example, three items with no filter leave two, and in search view the
            // second is made unclickable. One item with no filter leaves an empty list, so no item
            // gets IsLastItem.
            if (breadcrumbItems!.Count > 1 && breadcrumbItemsData.IsSearchView) breadcrumbItems.Last().IsClickable = false;

            var breadcrumbItem = breadcrumbItems.LastOrDefault();
            if (breadcrumbItem != null) breadcrumbItem.IsLastItem = true;

            dm.BreadcrumbItems = breadcrumbItems;
        }

        // The favorite item wins over the logo URL; with neither set, the icon gets null.
        iconContentControl.DataContext = (object?)dm.FavListItem ?? dm.LogoUrl;
    }

    public FrameworkElement TextHeightAdjustingControl
    {
        get => searchTextTextBlock.HeightAdjustingControl;
        // The setter feeds both text blocks, but the getter reads only the search one.
        set => searchTextTextBlock.HeightAdjustingControl = mainTextTextBlock.HeightAdjustingControl = value;
    }

    private void buttonClear_Click(object sender, RoutedEventArgs e)
    {
        // Passing null asks the handler to clear the breadcrumb.
        searchProposalsHandler?.onApplyBreadcrumb(null);
    }

    private void breadcrumb_Click(object sender, RoutedEventArgs e)
    {
        // The crumb is taken from the clicked element's DataContext; clicks from anything else are
        // ignored.
        if (sender is not FrameworkElement frameworkElement) return;

        if (frameworkElement.DataContext is not BreadcrumbItem breadcrumbItem) return;

        searchProposalsHandler?.onApplyBreadcrumb(breadcrumbItem);
    }

    public void SetHandler(ISearchProposalsHandler handler)
    {
        searchProposalsHandler = handler;
    }
}
