using System;
using System.Windows;

namespace CytaRo
{
    /// <summary>
    /// Message keys naming the converter dialogs and windows to open; all share the "Converter."
    /// prefix.
    /// </summary>
    internal static class TabConverterMessages
    {
        public static string OpenContextMenu = "Converter.OpenContextMenu";

        public static string OpenFileDialog = "Converter.OpenFileDialog";

        public static string FileAdditionProgressDialog = "Converter.FileAdditionProgressDialog";

        public static string ShutdownPcWhenFinishedDialog = "Converter.ShutdownPcWhenFinishedDialog";

        public static string ProtectedVideoConversionMiniWindow = "Converter.ProtectedVideoConversionMiniWindow";
    }

    /// <summary>
    /// Everything needed to build a context menu from a resource; the values are set only through
    /// the constructor.
    /// </summary>
    public class ContextMenuViewModel
    {
        /// <summary>
        /// Id of a window resource
        /// </summary>
        public string ResourceId { get; private set; }

        /// <summary>
        /// Context of the window initialization
        /// it is used for binding properties of context menu items
        /// </summary>
        public object PlacementTarget { get; private set; }

        /// <summary>
        /// Context of the window initialization
        /// it is used for binding properties of context menu items
        /// </summary>
        public object DataContext { get; private set; }

        public ContextMenuViewModel(string resourceId, object placementTarget, object dataContext)
        {
            ResourceId = resourceId;
            PlacementTarget = placementTarget;
            DataContext = dataContext;
        }
    }
}
