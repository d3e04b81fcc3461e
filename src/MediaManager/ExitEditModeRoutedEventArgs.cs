using ManagedInterfaces.EditableItems;

namespace CytaRo.MediaManager;

/// <summary>
/// Carries the base editable-data change payload with no added members.
/// </summary>
public delegate void ExitEditModeRoutedEventHandler(object sender, ExitEditModeRoutedEventArgs e);

/// <summary>
/// Defines a targeted EditableDataChangedEvent for edit plugin scenario
/// </summary>
public class ExitEditModeRoutedEventArgs : EditableDataChangedEvent
{
}
