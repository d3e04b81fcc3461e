using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Shared.View.MiniWindow
{
    /// <summary>
    /// The context menu of a recording view, for the item that is being captured.
    /// </summary>
    public class ActiveItemContextMenu : ContextMenu
    {
        public static readonly DependencyProperty ActiveItemProperty =
            DependencyProperty.Register(nameof(ActiveItem), typeof(object), typeof(ActiveItemContextMenu));

        public object ActiveItem
        {
            get { return GetValue(ActiveItemProperty); }
            set { SetValue(ActiveItemProperty, value); }
        }
    }
}
