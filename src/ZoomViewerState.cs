namespace CytaRo
{
    /// <summary>
    /// What the player's zoom viewer is doing; the overlay shows the crop frame only while Cropping.
    /// </summary>
    public enum ZoomViewerState
    {
        None,
        Cropping,
    }
}
