/*
 * Window for managing favorite lists: creating, renaming, recoloring and deleting them, and
 * copying or moving favorite items between lists by drag and drop. Edits are awaited on the shared
 * FavoritesBusinessLogic instance. A pending list name in desiredSelectedFavlistName is applied
 * after the favlist list box finishes generating its item containers: that list is selected and
 * its rename box opens, and a selection change clears the pending name. Drags start in the two
 * EditFavorites list boxes and drop on the favlist list box. The target lists and dragged items
 * wait in CopyOrMovePopup.Tag until Copy or Move is chosen.
 */
using TormeraComponents.Favorites;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace CytaRo.Favorites
{
    public partial class EditStylesWindow : WPFWindow
    {
        /// <summary>Opens the editor with the named list selected.</summary>
        public EditStylesWindow(string favlistNameToSelect) : this()
        {
            // The name is only stored here; ItemContainerGenerator_StatusChanged selects the
            // matching list once the list box reports its containers generated.
            desiredSelectedFavlistName = favlistNameToSelect;
        }

        public EditStylesWindow()
        {
            InitializeComponent();

            // Each time the favlist list box finishes generating containers, any pending name in
            // desiredSelectedFavlistName gets a chance to be selected.
            FavlistsListBox.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;

           // EnableDragDrop reads the EditFavorites list boxes, so it has to run after
           // InitializeComponent has created them.
           EnableDragDrop();
           ApplyChrome();
        }

        /// <summary>
        /// Failures are logged and swallowed, so the window still opens with its default frame. The
        /// caption height scales with zoom: at a zoom factor of 1.5, 25 becomes 37.5.
        /// </summary>
        private void ApplyChrome()
        {
            try
            {
                var windowChrome = new Microsoft.Windows.Shell.WindowChrome();
                windowChrome.ResizeBorderThickness = new Thickness(5);
                // The corner radius is set only when the resource exists; otherwise the chrome
                // keeps its default.
                if (GUIUtils.ExistsResource("MainWndCornerRadius"))
                {
                    windowChrome.CornerRadius = (CornerRadius)GUIUtils.GetResource("MainWndCornerRadius");
                }
                windowChrome.GlassFrameThickness = new Thickness(0);
                double zoomFactor = GUIUtils.GetZoomFactor();
                windowChrome.CaptionHeight = 25 * zoomFactor;
                Microsoft.Windows.Shell.WindowChrome.SetWindowChrome(this, windowChrome);
            }
            catch (System.Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.Error, @"Exception in EditStylesWindow.InitChrome " + ex.Message);
            }
        }

        /// <summary>
        /// Null when nothing is selected; with several lists selected, SelectedItem is the first of
        /// them.
        /// </summary>
        public FavoriteListItem CurrentFavoriteListItem => FavlistsListBox.SelectedItem as FavoriteListItem;

        /// <summary>
        /// The drag sources; EnableDragDrop and the clearing of other selections on mouse press
        /// both iterate this sequence.
        /// </summary>
        private IEnumerable<ListBox> FavoriteListBoxes
        {
            get
            {
                yield return EditFavorites.ArtistsListBox;
                yield return EditFavorites.StreamsListBox;
            }
        }

        private FavoritesBusinessLogic businessLogic = FavoritesBusinessLogic.Instance;

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #region NewStyleMenu

        private async void NewStyleMenuItem_Click(object sender, RoutedEventArgs e)
        {
            string newName = GetNewStyleName();
            int colorIndex = GetNewColorIndex();
            await businessLogic.NewAsync(newName, colorIndex);
            // Recording the new name lets the container-generation handler select the new list and
            // open its rename box.
            desiredSelectedFavlistName = newName;
        }

        /// <summary>
        /// With default name D and existing lists "D 2" and "D 7", numbers is [2, 7] and the result
        /// is "D 8"; with no match it is "D 1". Gaps are not reused.
        /// </summary>
        string GetNewStyleName()
        {
            // get highest index of 'New name x' styles, add 1 and build new name
            int index = 1;
            var defaultName = GUIUtils.GetResource("IDS_DEFAULT_FAVORITE_LISTNAME", Resources);
            Regex regex = new Regex($"^{defaultName} (\\d+)$");
            List<int> numbers = businessLogic.DataModel.AllFavLists
                .Select(f => regex.Match(f.Name))
                .Where(m => m.Success)
                .Select(m => int.Parse(m.Groups[1].Value))
                .ToList();
            if (numbers.Any())
                index = numbers.Max() + 1;
            string newName = $"{defaultName} {index}";
            return newName;
        }

        /// <summary>
        /// Every color index from 0 to Count-1 starts at zero, and each list adds one to its index.
        /// For example, with 3 colors and lists using 0, 0 and 1, the counts are {0:2, 1:1, 2:0},
        /// so 2 is returned. Ties go to the first matching entry in dictionary enumeration.
        /// </summary>
        public static int GetNewColorIndex()
        {
            // figure out which color is least used
            Dictionary<int, int> colorUseCount = new Dictionary<int, int>();
            for (int i = 0; i < ColorsCollection.Instance.Count; i++)
                colorUseCount[i] = 0;

            foreach (var favList in FavoritesDataModel.Instance.AllFavLists)
                colorUseCount[favList.ColorIndex]++;

            int leastUsedColor = colorUseCount.Min(p => p.Value);
            int newColor = colorUseCount.FirstOrDefault(p => p.Value == leastUsedColor).Key;
            return newColor;
        }

        private void CreationWizardMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Not implemented yet");
        }

        #endregion NewStyleMenu

        #region FavlistProperties

        private void EditNameButton_Click(object sender, RoutedEventArgs e)
        {
            var textBox = CurrentFavlistNameTextBox;
            textBox.Visibility = Visibility.Visible;
            textBox.SelectAll();
            textBox.Focus();
        }

        /// <summary>
        /// Only unmodified keys are handled. Return saves the trimmed text through RenameAsync and
        /// then hides the box; Escape hides it without saving.
        /// </summary>
        private async void CurrentFavlistNameTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers != ModifierKeys.None)
                return;

            TextBox textBox = sender as TextBox;
            if (e.Key == Key.Return)
            {
                await businessLogic.RenameAsync(textBox.DataContext as FavoriteListItem, textBox.Text.Trim());
                textBox.Visibility = Visibility.Collapsed;
                return;
            }
            if (e.Key == Key.Escape)
            {
                textBox.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reloading the text each time the box appears discards any edit cancelled with Escape or
        /// an outside click.
        /// </summary>
        private void CurrentFavlistNameTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.IsVisible)
                textBox.Text = (textBox.DataContext as FavoriteListItem)?.Name;
        }

        /// <summary>
        /// A click anywhere outside the visible rename box closes it without saving.
        /// </summary>
        private void WPFWindow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var textBox = CurrentFavlistNameTextBox;
            if (textBox.IsVisible
                && !GUIUtils.IsMouseReallyOver(textBox))
                textBox.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The list being shown changed. e.NewValue may be null when no list is selected, and it is
        /// passed on as is.
        /// </summary>
        private async void DockPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FavoriteListItem favList = e.NewValue as FavoriteListItem;
            await businessLogic.RefreshFavoritesAsync(favList, fillLists: false); // clear lists for faster color change
            // Loads the favorites of the newly shown list after the clearing refresh above.
            await businessLogic.SetFavoriteAsync(favList);
        }

        private void colorButton_Click(object sender, RoutedEventArgs e)
        {
            colorPickerPopup.IsOpen = true;
        }

        private async void ColorPickerControl_ColorChanged(object sender, ColorPickerControl.ColorChangedEventArgs e)
        {
            // The popup closes on every pick, and picking the current color changes nothing.
            colorPickerPopup.IsOpen = false;
            if (e.ColorIndex == CurrentFavoriteListItem?.ColorIndex)
                return;
            // store selected items because the DataContext changes during change and therefor selection is lost
            var listBox = FavlistsListBox;
            var selectedFavLists = listBox.SelectedItems.OfType<FavoriteListItem>().ToList();
            await FavoritesBusinessLogic.Instance.SetColorAsync(CurrentFavoriteListItem, e.ColorIndex);
            // Previously selected lists are matched back by Uid against the list box's current
            // items; any with no match are left out of the restored selection.
            var selectedItems = selectedFavLists
                .Select(i => listBox.Items.OfType<FavoriteListItem>().FirstOrDefault(i2 => i.Uid == i2.Uid))
                .Where(i => i != null)
                .ToList();
            listBox.SelectedItems.Clear();
            selectedItems.ForEach(i => listBox.SelectedItems.Add(i));
        }

        /// <summary>
        /// The lists come from the menu item's RelatedItems. After one confirmation sized by their
        /// count, they are deleted one at a time in order.
        /// </summary>
        private async void DeleteCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var commandMenu = sender as CommandMenuItem;
            var favlistItems = commandMenu.RelatedItems.OfType<FavoriteListItem>().ToList();
            if (ConfirmDeleteItems(favlistItems.Count))
            {
                foreach (var item in favlistItems)
                    await businessLogic.DeleteAsync(item);
            }
        }

        private void ItemContainerGenerator_StatusChanged(object sender, System.EventArgs e)
        {
            // Other statuses, such as generation still in progress, are ignored.
            bool containersGenerationFinished = (sender as ItemContainerGenerator).Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated;
            if (containersGenerationFinished)
            {
                // Deferred to Background priority so it runs after the work already queued on the
                // dispatcher. The pending name is not cleared here; setting SelectedItem is left
                // to trigger FavlistsListBox_SelectionChanged, which clears it.
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (System.Action)delegate ()
                {
                    if (desiredSelectedFavlistName != null)
                    {
                        var newItem = FavlistsListBox.Items.OfType<FavoriteListItem>().FirstOrDefault(f => f.Name == desiredSelectedFavlistName);
                        if (newItem != null)
                        {
                            FavlistsListBox.SelectedItem = newItem;
                            EditNameButton_Click(null, null);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Name of a list to select once containers are generated; null means none is pending.
        /// </summary>
        private string desiredSelectedFavlistName;
        #endregion FavlistProperties

        #region Favorites
        private void FavlistsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change drops the pending name, so later regenerations don't override
            // the current selection.
            desiredSelectedFavlistName = null;
        }

        /// <summary>
        /// Zero items returns false without a dialog; one item uses the singular message and larger
        /// counts the plural one.
        /// </summary>
        public static bool ConfirmDeleteItems(int count)
        {
            switch (count)
            {
                case 0:
                    return false;

                case 1:
                    return ConfirmDelete("EditStyleWindow_DeleteItems_Confirmation_OneItem");

                default:
                    return ConfirmDelete("EditStyleWindow_DeleteItems_Confirmation_MoreItems");
            }
        }

        /// <summary>
        /// Shows a Yes/No warning task dialog; any result other than Yes, including closing it,
        /// counts as no.
        /// </summary>
        private static bool ConfirmDelete(string messageConfirmationResource)
        {
            TaskDialogInterop.TaskDialogOptions config = TaskDialogInterop.TaskDialogOptions.Default;
            config.MainInstruction = GUIUtils.GetStringResource(messageConfirmationResource);
            config.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.YesNo;
            config.MainIcon = TaskDialogInterop.VistaTaskDialogIcon.Warning;
            var dialogRes = TaskDialogInterop.TaskDialog.Show(config);
            return (dialogRes.Result == TaskDialogInterop.TaskDialogSimpleResult.Yes);
        }

        /// <summary>
        /// Set on a plain left press over an item and cleared on release; a value means a drag may
        /// start on mouse move.
        /// </summary>
        private Point? startDragPoint;

        private void EnableDragDrop()
        {
            foreach (var listBox in FavoriteListBoxes)
            {
                listBox.PreviewMouseLeftButtonDown += ListBox_PreviewMouseLeftButtonDown;
                listBox.PreviewMouseLeftButtonUp += ListBox_PreviewMouseLeftButtonUp;
                listBox.MouseMove += ListBox_MouseMove;
            }
        }

        private void ListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = FindListBoxItem(sender, e);
            bool mouseClickOnItem = item != null;
            bool controlKeysNotPressed = Keyboard.Modifiers == ModifierKeys.None;
            bool leftMouseButtonPressed = (e.LeftButton == MouseButtonState.Pressed);
            if (mouseClickOnItem && leftMouseButtonPressed && controlKeysNotPressed)
            {
                startDragPoint = e.GetPosition(null);
                // Pressing an unselected item clears the other list's selection, so the dragged
                // set doesn't mix both lists. Pressing an already selected item keeps both
                // selections.
                if (!item.IsSelected)
                {
                    foreach (var otherList in FavoriteListBoxes.Where(l => l != sender))
                        otherList.SelectedItems.Clear();
                }
            }
        }

        private void ListBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            startDragPoint = null;
        }

        /// <summary>
        /// A drag starts only while the button is still down after a recorded press, and once the
        /// pointer has moved past the system threshold.
        /// </summary>
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && startDragPoint.HasValue)
            {
                Point currentPosition = e.GetPosition(null);
                Vector diff = (Point)startDragPoint - currentPosition;
                if (StartDrag(diff))
                {
                    var selectedItems = EditFavorites.SelectedItems.ToList();
                    if (selectedItems.Any())
                    {
                        // The items go under the "FavoriteItems" key, the same key DragEnter
                        // checks and Drop reads. DoDragDrop returns only when the drag ends.
                        DataObject dragData = new DataObject();
                        dragData.SetData("FavoriteItems", selectedItems);
                        DragDrop.DoDragDrop(this, dragData, DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// With thresholds of 4, a move of (5, 0) starts a drag, but (3, 3) does not.
        /// </summary>
        public static bool StartDrag(Vector d)
        {
            return (System.Math.Abs(d.X) > SystemParameters.MinimumHorizontalDragDistance
                   || System.Math.Abs(d.Y) > SystemParameters.MinimumVerticalDragDistance);
        }

        private void FavlistsListBox_DragEnter(object sender, DragEventArgs e)
        {
            var item = FindListBoxItem(sender, e);
            // Effects are widened only when the pointer is over a list item and the data carries
            // favorite items; otherwise they stay as they were.
            if (item != null
                && e.Data.GetDataPresent("FavoriteItems"))
                e.Effects = DragDropEffects.All;
        }

        private void FavlistsListBox_Drop(object sender, DragEventArgs e)
        {
            var item = FindListBoxItem(sender, e);
            if (item == null)
                return;
            List<FavoriteListItem> targetFavlists = new List<FavoriteListItem>();
            // Dropping on a selected list targets every selected list except the current one;
            // otherwise the single list under the pointer is the target.
            if (item.IsSelected)
                targetFavlists.AddRange((sender as ListBox).SelectedItems.OfType<FavoriteListItem>().Where(f => f != CurrentFavoriteListItem));
            else if (item != item.DataContext)
                targetFavlists.Add(item.DataContext as FavoriteListItem);

            // When there is no target, nothing opens. Otherwise the targets and dragged items are
            // parked in the popup's Tag for the Copy or Move handler.
            if (targetFavlists.Any())
            {
                CopyOrMovePopup.Tag = new System.Tuple<List<FavoriteListItem>, List<IFavoriteItem>>(targetFavlists,
                    e.Data.GetData("FavoriteItems") as List<IFavoriteItem>);
                CopyOrMovePopup.IsOpen = true;
            }
        }

        /// <summary>
        /// Walks up the visual tree from the element under the pointer. It returns null when that
        /// element is not a FrameworkElement or no ListBoxItem encloses it.
        /// </summary>
        private ListBoxItem FindListBoxItem(object sender, RoutedEventArgs e)
        {
            var visualElement = e.OriginalSource as FrameworkElement;
            return visualElement?.FindAncestor<ListBoxItem>();
        }

        #region CopyOrMovePopup
        /// <summary>
        /// Closes the popup and copies the items in its Tag to the target lists, leaving them in
        /// the current list.
        /// </summary>
        private async void CopyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CopyOrMovePopup.IsOpen = false;
            var tuple = CopyOrMovePopup.Tag as System.Tuple<List<FavoriteListItem>, List<IFavoriteItem>>;
            await PerformDrop(tuple.Item1, tuple.Item2, false);
        }

        /// <summary>
        /// Same as copy, but the items are then removed from the current list.
        /// </summary>
        private async void MoveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CopyOrMovePopup.IsOpen = false;
            var tuple = CopyOrMovePopup.Tag as System.Tuple<List<FavoriteListItem>, List<IFavoriteItem>>;
            await PerformDrop(tuple.Item1, tuple.Item2, true);
        }

        /// <summary>
        /// The items are added to each target in turn, and only after all the adds does a move
        /// remove them from the list that is current at that moment.
        /// </summary>
        private async Task PerformDrop(List<FavoriteListItem> targetFavlists, List<IFavoriteItem> sourceFavItems, bool removeFromCurrentFavlist)
        {
            string[] uids = sourceFavItems.Select(f => f.Uid).ToArray();
            foreach (var favlist in targetFavlists)
                await businessLogic.AddAsync(favlist, uids);
            if (removeFromCurrentFavlist)
                await businessLogic.RemoveAsync(CurrentFavoriteListItem, uids);
        }
        #endregion CopyOrMovePopup

        #endregion Favorites
    }
}
