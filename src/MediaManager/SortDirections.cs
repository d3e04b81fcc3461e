/*
 * Lists sort direction states; None is the zero default value.
 */
namespace CytaRo.MediaManager
{
    public enum SortDirections
    {
        None,
        Up,
        Down
    }
}
