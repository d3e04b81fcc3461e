namespace CytaRo.MediaManager;

/// <summary>
/// Handles InlineEditorHelper.ExitEditModeEvent; the args class is declared in InlineEditorHelper.cs.
/// </summary>
public delegate void ExitEditModeRoutedEventHandler(object sender, ExitEditModeRoutedEventArgs e);
