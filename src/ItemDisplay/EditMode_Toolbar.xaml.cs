/*
 * Toolbar for tag edit mode that saves, discards or fetches tags for the displayed item and tracks
 * unsaved changes across every item edited so far. Each time the view model's current display item
 * changes, StoreCurrentItem adds that item's editable data to a static set shared by all toolbar
 * instances. It also binds a hidden dependency property to the item's IsModified flag, so any flip
 * of that flag reruns InvalidateOtherItemsModified. That method tells the view model whether the
 * current item or any other tracked item has changes. SaveAll and DiscardAll act on every modified
 * tracked item, then empty the set and re-register the current item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using TaskDialogOptions = TaskDialogInterop.TaskDialogOptions;
using TaskDialogCommonButtons = TaskDialogInterop.TaskDialogCommonButtons;
using TaskDialogSimpleResult = TaskDialogInterop.TaskDialogSimpleResult;
using TormeraComponents.Utils;
using SolneTor;
using ManagedInterfaces;
using ManagedInterfaces.EditableItems;
using MediaManager;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for EditMode_Toolbar.xaml
    /// </summary>
    public partial class EditMode_Toolbar : UserControl
    {
        public EditMode_Toolbar()
        {
            DataContext = GlobalItemDisplayDataModel.Instance;
            InitializeComponent();

            // Re-registers tracking and rebinds the modified flag each time the view model
            // switches to another display item.
            this.IfPropertyChanged(Vm, () => StoreCurrentItem(), nameof(Vm.CurrentDisplayItem));
        }

        GlobalItemDisplayDataModel Vm => DataContext as GlobalItemDisplayDataModel;
        /// <summary>
        /// Null when nothing is shown or when the shown item is not an MoItemDisplayData.
        /// </summary>
        MoItemDisplayData CurrentDisplayItem => Vm.CurrentDisplayItem as MoItemDisplayData;

        public static readonly DependencyProperty HideTagsAndEnterExitButtonsProperty =
            DependencyProperty.Register("HideTagsAndEnterExitButtons", typeof(bool), typeof(EditMode_Toolbar));
        public bool HideTagsAndEnterExitButtons
        {
            get => (bool)GetValue(HideTagsAndEnterExitButtonsProperty);
            set => SetValue(HideTagsAndEnterExitButtonsProperty, value);
        }

        public static readonly DependencyProperty IsInSfeProperty =
            DependencyProperty.Register("IsInSfe", typeof(bool), typeof(EditMode_Toolbar));
        public bool IsInSfe
        {
            get => (bool)GetValue(IsInSfeProperty);
            set => SetValue(IsInSfeProperty, value);
        }

        /// <summary>
        /// Static, so the record of edited items outlives any one toolbar and is shared by all of
        /// them. Entries stay until SaveAll or DiscardAll clears the set, and revisiting an item
        /// adds no duplicate.
        /// </summary>
        static HashSet<MoEditableData> allEditableData = new HashSet<MoEditableData>();
        MoEditableData CurrentEditableData => CurrentDisplayItem?.EditableData;


        /// <summary>
        /// Its value is never read. The binding made in StoreCurrentItem exists only so that a
        /// change of the current item's IsModified triggers this callback and refreshes the
        /// modified flags.
        /// </summary>
        public static readonly DependencyProperty DummyPropertyProperty =
            DependencyProperty.Register("DummyProperty", typeof(object), typeof(EditMode_Toolbar),
                new PropertyMetadata(null, new((d, e) =>
                {
                    (d as EditMode_Toolbar).InvalidateOtherItemsModified();
                })));

        void InvalidateOtherItemsModified()
        {
            // Example: with A current and unmodified and B modified, both flags are true. If only
            // A is modified, IsOtherTagModified is false while IsAnyTagModified is true.
            Vm.IsOtherTagModified = allEditableData.Any(i => i != CurrentEditableData && i.IsModified);
            Vm.IsAnyTagModified = allEditableData.Any(i => i.IsModified);
        }

        void StoreCurrentItem()
        {
            // With no displayable item, the binding is dropped so the previous item's IsModified
            // no longer triggers refreshes.
            if (CurrentDisplayItem == null)
                BindingOperations.ClearBinding(this, DummyPropertyProperty);
            else
            {
                allEditableData.Add(CurrentEditableData);
                // This replaces the binding to the previous item. The path resolves against the
                // DataContext, which is the view model.
                SetBinding(DummyPropertyProperty, new Binding("CurrentDisplayItem.EditableData.IsModified"));
            }

            // Refresh explicitly, because the change callback fires only when the bound value
            // changes and stays silent if the new item's IsModified equals the previous one's.
            InvalidateOtherItemsModified();
        }

        void SaveCurrentTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            ActivityFlowHelpers.AddFileSavedActivityFlowItemAsync(CurrentEditableData, IsInSfe);
            CurrentEditableData?.SaveChanges();
        }

        void SaveAllTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            SaveAll();
        }

        void ResetCurrentTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            CurrentEditableData?.DiscardChanges();
        }

        void ResetAllTagsCommand_Click(object sender, RoutedEventArgs e)
        {
            DiscardAll();
        }

        void TagsFromInternetCommand_Click(object sender, RoutedEventArgs e)
        {
            // With no files there is nothing to look up.
            if (CurrentDisplayItem?.Files == null || CurrentDisplayItem.Files.Any() == false)
                return;

            // Non-video items hand all files to the music tag command. Video items search using
            // only the first file that is a MediaFileVm, along with the item's editable data and
            // its owning window.
            if (Vm.CurrentDisplayItem.IsVideo == false)
                MoManager.Instance.Commands.MusicTagsFromInternet.Execute(CurrentDisplayItem?.Files);
            else
                CommandsCenterBase.SearchMovieTagsFromInternet(CurrentDisplayItem?.Files?.OfType<MediaFileVm>().FirstOrDefault(), CurrentDisplayItem?.EditableData, Window.GetWindow(this));
        }


        void FinishEditingCommand_Click(object sender, RoutedEventArgs e)
        {
            OnFinishEditing();
        }

        public void OnFinishEditing()
        {
            // Prompt only when some tracked item, not necessarily the current one, has unsaved
            // changes.
            if (allEditableData.Any(d => d.IsModified))
            {

                var opt = TaskDialogOptions.Default;
                opt.Title = GUIUtils.GetStringResource("ItemDisplay_TagsAndEditMenu_EditInDialog");
                opt.MainInstruction = GUIUtils.GetStringResource("ItemDisplay_FinishEditTags_Confirmation_MainInstruction");
                opt.CommonButtons = TaskDialogCommonButtons.YesNoCancel;
                switch (TaskDialog.Show(opt).Result)
                {
                    case TaskDialogSimpleResult.Yes:
                        SaveAll();
                        break;
                    case TaskDialogSimpleResult.No:
                        DiscardAll();
                        break;
                    // Cancel or any other result aborts, leaving edit mode on and all changes
                    // intact.
                    default:
                        return;
                }
            }

            // Re-registers the current item and refreshes the modified flags before edit mode is
            // switched off.
            StoreCurrentItem();

            GlobalItemDisplayDataModel.Instance.IsEditMode = false;
        }

        public void SaveAll()
        {
            foreach (var data in allEditableData.Where(d => d.IsModified))
            {
                ActivityFlowHelpers.AddFileSavedActivityFlowItemAsync(data, IsInSfe);
                data.SaveChanges();
            }
            // Clearing forgets every tracked item, including unmodified ones. StoreCurrentItem
            // then re-adds only the current item.
            allEditableData.Clear();
            StoreCurrentItem();
        }

        public void DiscardAll()
        {
            allEditableData.Where(d => d.IsModified).ForEach(d => d.DiscardChanges());
            allEditableData.Clear();
            StoreCurrentItem();
        }
    }
}
