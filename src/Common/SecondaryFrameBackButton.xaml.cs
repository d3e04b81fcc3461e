/*
 * A WPFButton subclass that only loads its XAML markup and adds no code of its own.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.Common
{
    /// <summary>
    /// Interactionlogik für SecondaryFrameBackButton.xaml
    /// </summary>
    public partial class SecondaryFrameBackButton : WPFButton
    {
        public SecondaryFrameBackButton()
        {
            InitializeComponent();
        }
    }
}
