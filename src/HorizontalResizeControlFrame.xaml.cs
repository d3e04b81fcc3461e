/*
 * Code-behind for a user control whose only logic is loading its XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using TormeraComponents;

using BelsaTra.Utils;

namespace CytaRo
{
    public partial class HorizontalResizeControlFrame : UserControl
    {
        public HorizontalResizeControlFrame()
        {
            InitializeComponent();
        }
    }
}
