namespace CytaRo
{
    /// <summary>
    /// Enumeration defining configurations of main window layout.
    /// </summary>
    internal enum MainWindowModes 
    {
        /// <summary>
        /// All elements of the window are shown.
        /// </summary>
        MainView, 
        /// <summary>        
        /// Player is not visible. 
        /// </summary>
        PlaylistOnly,
        /// <summary>
        /// Playlist is not visible. 
        /// </summary>
        PlayerOnly
    }
}
