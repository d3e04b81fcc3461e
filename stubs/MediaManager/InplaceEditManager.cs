// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace InplaceEditManager
{
    public partial class CapturedInplaceEditableItem
    {

        public string Title { get; set; }
        public string Artist { get; set; }
    }

    public partial interface IListBoxWithEditableItems
    {
    }

    public partial class InplaceEditableItemDataModel
    {

        public string Album { get; set; }

        public string TrackNumber { get; set; }

        public string TitleSuffix { get; set; }

        public string PureTitle { get; set; }
        public string Artist { get; set; }
    }

    public partial class InplaceTagsTextBox
    {
    }

    /// <summary>One in-place edit of a list's item: the program's edit logic enters, saves and cancels it.</summary>
    public partial class ListBoxControlInplaceEdit
    {
        private readonly InplaceEditManager.ListBoxControlInplaceEditBussinesLogic bussinessLogic;
        private System.Windows.Controls.ListBoxItem editedItem;

        public bool Enter(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            System.Windows.Controls.ListBoxItem item = e.ClickItem;
            string selectItem = e.ItemName;
            if (!bussinessLogic.EnterEdit(e, ref item, ref selectItem))
                return false;
            editedItem = item;
            return true;
        }

        public void Cancel()
        {
            bussinessLogic.CancelEdit();
            editedItem = null;
        }

        public void SaveAndExit()
        {
            bussinessLogic.SaveAndExit();
            editedItem = null;
        }

        public ListBoxControlInplaceEdit(InplaceEditManager.ListBoxWithEditableItems listBox, InplaceEditManager.ListBoxControlInplaceEditBussinesLogic bussinessLogic)
        {
            this.bussinessLogic = bussinessLogic;
        }
        public ListBoxControlInplaceEdit()
        {
        }

        public bool IsAlreadyInEditMode(System.Windows.Controls.ListBoxItem clickItem)
        {
            return bussinessLogic.IsEditModeActive() && clickItem == editedItem;
        }
    }

    public partial interface ListBoxControlInplaceEditBussinesLogic
    {

        void CancelEdit();

        void SaveAndExit();

        bool EnterEdit(InplaceEditManager.ListBoxEditItemModeEventArgs e, ref System.Windows.Controls.ListBoxItem item, ref string selectItem);

        bool IsEditEnabled();
        bool IsEditModeActive();
    }

    /// <summary>
    /// Starts and ends the in-place edit of a list's item: F2 or a click on the selected item starts
    /// it, Return saves it and Escape cancels it; each is raised as EditItemMode.
    /// </summary>
    public partial class ListBoxEditItemFeature
    {
        private readonly InplaceEditManager.ListBoxWithEditableItems listBox;
        private bool isEditing;

        public ListBoxEditItemFeature(System.Windows.Controls.ItemsControl arg1, bool arg2)
        {
            listBox = arg1 as InplaceEditManager.ListBoxWithEditableItems;
            arg1.PreviewKeyDown += ItemsControl_PreviewKeyDown;
            arg1.PreviewMouseLeftButtonDown += (sender, e) => EnterOnSelectedItem(e.OriginalSource as System.Windows.DependencyObject, null, e);
        }

        public ListBoxEditItemFeature(BelsaTra.RSControls.WPFListBox arg1)
        {
        }

        public ListBoxEditItemFeature()
        {
        }

        public static object ListBoxEditItemModeEvent { get; set; }

        public void TextBlockMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            EnterOnSelectedItem(sender as System.Windows.DependencyObject, (sender as System.Windows.FrameworkElement)?.Tag as string, e);
        }

        public event InplaceEditManager.ListBoxEditItemFeature.ListBoxEditItemModeEventHandler EditItemMode;

        private void ItemsControl_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F2)
            {
                // a keyboard start edits the selected item, from the top left of its container
                System.Windows.Controls.ListBox list = listBox.getListBox();
                RaiseEditItemMode(ListBoxEditItemModeEventArgs.EditEventAction.EnterEditMode, list.ItemContainerGenerator.ContainerFromItem(list.SelectedItem) as System.Windows.Controls.ListBoxItem, null, new System.Windows.Point());
            }
            else if (isEditing && e.Key == System.Windows.Input.Key.Return)
                RaiseEditItemMode(ListBoxEditItemModeEventArgs.EditEventAction.SaveAndExit, null, null, new System.Windows.Point());
            else if (isEditing && e.Key == System.Windows.Input.Key.Escape)
                RaiseEditItemMode(ListBoxEditItemModeEventArgs.EditEventAction.ExitWithoutSave, null, null, new System.Windows.Point());
        }

        private void EnterOnSelectedItem(System.Windows.DependencyObject element, string itemName, System.Windows.Input.MouseButtonEventArgs e)
        {
            var item = element as System.Windows.Controls.ListBoxItem ?? BelsaTra.Utils.DependencyObjectExtensions.FindVisualAncestorByType<System.Windows.Controls.ListBoxItem>(element as System.Windows.Media.Visual);
            if (item != null && item.IsSelected)
                RaiseEditItemMode(ListBoxEditItemModeEventArgs.EditEventAction.EnterEditMode, item, itemName, e.GetPosition(item));
        }

        private void RaiseEditItemMode(ListBoxEditItemModeEventArgs.EditEventAction action, System.Windows.Controls.ListBoxItem item, string itemName, System.Windows.Point position)
        {
            isEditing = action == ListBoxEditItemModeEventArgs.EditEventAction.EnterEditMode;
            EditItemMode?.Invoke(this, new ListBoxEditItemModeEventArgs
            {
                ListBoxWithEditableItems = listBox,
                EventAction = action,
                ClickItem = item,
                ItemName = itemName,
                ClickPosition = position,
            });
        }
    }

    public partial class ListBoxEditItemModeEventArgs : System.EventArgs
    {

        public InplaceEditManager.ListBoxWithEditableItems ListBoxWithEditableItems { get; set; }

        public enum EditEventAction
        {
        ExitWithoutSave,
        SaveAndExit,
        EnterEditMode,
        Cancel,
        Leave,
        Enter,
        CancelEditItemMode,
        EndEditItemMode,
        BeginEditItemMode,
        }

        public System.Windows.Point ClickPosition { get; set; }

        public string ItemName { get; set; }
        public System.Windows.Controls.ListBoxItem ClickItem { get; set; }

        public EditEventAction EventAction { get; set; }

        public ListBoxEditItemModeEventArgs(object listBoxEditItemModeEvent, object listCapturedItems_ListView)
        {
        }

        public ListBoxEditItemModeEventArgs()
        {
        }
    }

    public partial interface ListBoxWithEditableItems
    {

        InplaceEditManager.ListBoxEditItemFeature getListBoxEditItemFeature();
        System.Windows.Controls.ListBox getListBox();
    }

    public partial interface UIEditableElement
    {
        System.Windows.UIElement getEditableElement();
    }

    public partial class GetListBox
    {

        public InplaceEditManager.ItemsInfo4 Items { get; set; }

        public object SelectedItem { get; set; }

        public InplaceEditManager.SelectedItemsInfo5 SelectedItems { get; set; }
        public InplaceEditManager.ItemContainerGeneratorInfo ItemContainerGenerator { get; set; }
    }


    public partial class ItemContainerGeneratorInfo
    {
        public object ContainerFromItem(Capture.CapturedItem capturedItem)
        {
            return default;
        }
    }

    public partial class ItemsInfo4
    {

        public object GetItemAt(int i)
        {
            return default;
        }
        public int Count { get; set; }
    }

    public partial class SelectedItemsInfo5
    {
        public int Count { get; set; }
    }







}
