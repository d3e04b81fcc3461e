/*
 * Code-behind whose only work is loading the control's XAML content in its constructor.
 */
using SolneTor;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaktionslogik für EditableCover.xaml
    /// </summary>
    public partial class EditableCover : UserControl
    {
        public EditableCover()
        {
            InitializeComponent();
        }
    }
}
