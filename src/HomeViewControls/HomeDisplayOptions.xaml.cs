/*
 * HomeDisplayOptions lets the user reorder home sections by dragging them in sectionsListBox. When
 * the control loads, it attaches a drag-drop manager whose drop handler moves the item inside the
 * view model's Sections collection and then saves the new order to NewHomeConfig.
 * HomeViewSectionTextColorConverter picks a white or gray brush for a section's text from its
 * visibility type and relevance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using ManagedConfig;
using BelsaTra.Utils;
using TormeraComponents.Home.ViewModels;
using TormeraComponents.Home;
using DragDropManager;
using System.Windows.Data;
using System.Globalization;

namespace CytaRo.HomeViewControls
{
    /// <summary>
    /// Interaction logic for HomeDisplayOptions.xaml
    /// </summary>
    public partial class HomeDisplayOptions : UserControl
    {
        public HomeDisplayOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The manager is created on each Loaded event and reads the DataContext only at drop time,
        /// so it always uses the current view model.
        /// </summary>
        private  void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var manager = new ListViewDragDropManager<object>(sectionsListBox)
            {
                MultipleDragDrop = true
            };

            // Every item may be dragged and every drop is accepted at this stage. Type checks
            // happen in GetDragTarget and OnDrop.
            manager.CanAcceptData += (d) =>
            {
                return true;
            };

            manager.IsSelectedItemDraggable += (d) =>
            {
                return true;
            };

            manager.GetDragTarget += (d) =>
            {
                // Only a section dropped onto a section counts as a list target. Any other pairing
                // shows no drop target.
                return (d.DragInfo.SourceItem is HomeViewSection && d.TargetItem is HomeViewSection) ? DragInfo.eDropTarget.LIST : DragInfo.eDropTarget.NONE;
            };

            manager.OnDrop += (d) =>
            {
                // This repeats the type check so that the casts below are always safe to use.
                if (d.TargetItem is not HomeViewSection target || d.DragInfo.SourceItem is not HomeViewSection source)
                    return;
                
                bool itemBelow = d.DropSourceItemPosition == DropInfo.eDropSourceItemPosition.TARGET;
                // The sender is the control whose Loaded event created this manager, and its
                // DataContext is expected to be a HomeViewModel.
                var collection = (sender as HomeDisplayOptions).DataContext as HomeViewModel;

                var sections = collection.Sections;

                var targetIndex = sections.IndexOf(target);
                var sourceIndex = sections.IndexOf(source);
                // Either item may have left the collection since the drag started. In that case
                // nothing happens.
                if (targetIndex == -1 || sourceIndex == -1)
                    return;

                // Any position other than TARGET places the source after the target, so the slot
                // moves one step down.
                if (!itemBelow)
                    targetIndex++;

                // When the source moves down, removing it first shifts later items up by one. For
                // [A,B,C,D], dragging A onto C at a non-TARGET position gives slot 3, then 2, and
                // Move(0,2) yields [B,C,A,D].
                if (targetIndex > sourceIndex)
                    targetIndex--;

                // Dropping an item into its own position changes nothing and skips the save.
                if (targetIndex == sourceIndex)
                    return;

                // Move removes the item and reinserts it at the new index, so bound views update
                // without the collection being rebuilt.
                sections.Move(sourceIndex, targetIndex);
                // The saved order is rebuilt from the collection after the move, so the config
                // always matches what is shown.
                NewHomeConfig.Instance.SectionsInOrder = HomeViewConfigParser.SectionsToString(sections.Select(s => s.SectionType));
            };
        }
    }

    /// <summary>
    /// Both brushes are set as properties, usually in XAML. If one is unset, the converter returns
    /// null for those cases.
    /// </summary>
    public class HomeViewSectionTextColorConverter : IMultiValueConverter
    {
        public System.Windows.Media.Brush GrayText { get; set; }
        public System.Windows.Media.Brush WhiteText { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the first binding value is used. A value that is not a HomeViewSection gets the
            // white brush.
            if (values[0] is HomeViewSection viewSection)
            {
                switch (viewSection.VisibilityType)
                {
                    case SectionVisibilityTypes.Always:
                        return WhiteText;
                    case SectionVisibilityTypes.OnlyIfRelevant:
                        // The comparison with true also handles a nullable flag, where null counts
                        // as not relevant and gets gray.
                        return viewSection.IsRelevant == true ? WhiteText : GrayText;
                    default:
                        return GrayText;
                }
            }

            return WhiteText;
        }

        /// <summary>
        /// Converting back returns an empty array, so no value flows back to the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[0];
        }
    }
}
