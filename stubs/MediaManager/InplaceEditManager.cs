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

    public partial class ListBoxControlInplaceEdit
    {

        public bool Enter(InplaceEditManager.ListBoxEditItemModeEventArgs e)
        {
            return default;
        }

        public void Cancel()
        {
        }

        public void SaveAndExit()
        {
        }

        public ListBoxControlInplaceEdit(InplaceEditManager.ListBoxWithEditableItems listBox, InplaceEditManager.ListBoxControlInplaceEditBussinesLogic bussinessLogic)
        {
        }
        public ListBoxControlInplaceEdit()
        {
        }

        public bool IsAlreadyInEditMode(System.Windows.Controls.ListBoxItem clickItem)
        {
            return default;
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

    public partial class ListBoxEditItemFeature
    {

        public ListBoxEditItemFeature(System.Windows.Controls.ItemsControl arg1, bool arg2)
        {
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
        }

        public event InplaceEditManager.ListBoxEditItemFeature.ListBoxEditItemModeEventHandler EditItemMode;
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

        public object EventAction { get; set; }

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
