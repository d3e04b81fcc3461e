// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedInterfaces.EditableItems
{
    /// <summary>The editable tags of items of type T: changes stay pending until saved or discarded.</summary>
    public partial class EditableData<T> : IEditableData
    {
        public bool IsModified { get; set; }

        public bool IsInEditMode { get; set; }

        public void DiscardChanges()
        {
            IsModified = false;
        }

        public void SaveChanges()
        {
            IsModified = false;
        }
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
