/*
 * Code-behind for a user control whose only logic is loading its XAML layout via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using TormeraComponents;

using BelsaTra.Utils;

namespace CytaRo
{
    public partial class SubdialogTopBarFrame : UserControl
    {
        public SubdialogTopBarFrame()
        {
            InitializeComponent();
        }
    }
}
