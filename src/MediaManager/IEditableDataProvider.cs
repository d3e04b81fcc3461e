/*
 * Supplies editable data for a data context, or null, and reports whether bulk editing is
 * supported.
 */
using ManagedInterfaces.EditableItems;
namespace CytaRo.MediaManager;

public interface IEditableDataProvider
{
  bool IsBulkEditingEnabled { get; }
  IEditableData? GetEditableData(object dataContext);
}
