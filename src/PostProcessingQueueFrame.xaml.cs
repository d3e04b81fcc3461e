/*
 * Code-behind for a user control whose constructor only loads the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

using TormeraComponents;

namespace CytaRo
{
    public partial class PostProcessingQueueFrame : UserControl
    {
        public PostProcessingQueueFrame()
        {
            InitializeComponent();
        }
    }
}
