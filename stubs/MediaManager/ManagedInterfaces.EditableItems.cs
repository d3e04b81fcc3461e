// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedInterfaces.EditableItems
{
    public partial class EditableData<T>
    {
    }

    public partial class EditableDataChangedEvent
    {
    }

    public partial interface IEditableData
    {

        void DiscardChanges();

        void SaveChanges();
        bool IsInEditMode { get; set; }
    }

    public partial interface IEditableProperty
    {

        object Value { get; set; }

        event System.EventHandler Saved;

        void DiscardChanges();
        void SaveChanges();
    }
}
