/*
 * Code-behind for a user control; constructing it just runs InitializeComponent to build the
 * XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using BelsaTra.Utils;

using TormeraComponents;

namespace CytaRo
{
    public partial class CaptureVideoTopFrame : UserControl
    {
        public CaptureVideoTopFrame()
        {
            InitializeComponent();
        }
    }
}
