/*
 * Builds a submenu with one child item per favorites list, rebuilding it each time the Loaded
 * handler runs. The item's own visibility is bound to the favor flag and to the favorite list
 * count.
 */
namespace CytaRo.Common.Cmf
{
    using System.Windows;
    using System.Windows.Data;

    using CytaRo.Converters;

    using TormeraComponents;
    using TormeraComponents.Favorites;

    using BelsaTra.RSControls.CommandMenuFramework;

    using List = System.Collections.Generic.List<SolneTor.ItemDisplayData>;
    using System.Windows.Controls;
    using CytaRo.Favorites;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for FavorToCommandMenuItem.xaml
    /// </summary>
    public partial class FavorToCommandMenuItem : CommandMenuItem
    {
        static readonly BrushConverter brushConverter = new BrushConverter();

        public FavorToCommandMenuItem()
        {
            this.InitializeComponent();
            // The multi-converter combines the favor flag with the list-count result, which the
            // second converter gets by comparing the count against the parameter 1.
            MultiBinding itemVisibilityBinding = new MultiBinding() { Converter = new BooleanAndOperatorMultiConverter() };
            itemVisibilityBinding.Bindings.Add(new Binding("CanFavor") { Source = TormeraInfo.Instance });
            itemVisibilityBinding.Bindings.Add(new Binding("AllFavLists.Count") { Source = FavoritesDataModel.Instance, Converter = new ValueGreaterThanParamConverter(), ConverterParameter = 1 });
            this.SetBinding(IsItemVisibleProperty, itemVisibilityBinding);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new CommandMenuItem();
        }

        /// <summary>
        /// Items that are already a CommandMenuItem serve as their own container; any other item
        /// gets wrapped in a new CommandMenuItem from GetContainerForItemOverride.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return (item is CommandMenuItem);
        }

        private void CommandMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing first keeps repeated Loaded events from adding duplicate children.
            this.Items.Clear();
            FavoritesDataModel model = FavoritesDataModel.Instance;
            foreach (FavoriteListItem fli in model.AllFavLists)
            {
                // Active lists get SupplyParameter and inactive ones get Release. Every child
                // shares this item's RelatedItems, so its command targets the same items.
                CommandMenuItem commandMenuItem = new CommandMenuItem() { DataContext = fli, Header = fli.Name, CommandType = fli.IsActive ? CommandTypes.SupplyParameter : CommandTypes.Release, Icon = this.FindResource("ic_pathGeometry_qualitySlider_star"), IconBrush = ColorsCollection.Instance[fli.ColorIndex].FavStyleBrush, RelatedItems = this.RelatedItems };
                this.Items.Add(commandMenuItem);
            }
        }
    }
}
