/*
 * TabItem subclass whose static constructor makes WPF look up a default style keyed to TabGroup.
 */
using System.Windows.Controls;

namespace CytaRo.DebuggingTool
{
    public class TabGroup : TabItem
    {
        static TabGroup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabGroup), new System.Windows.FrameworkPropertyMetadata(typeof(TabGroup)));
        }
    }
}
