/*
 * Loads its XAML content with no trace scope and, through the explicit UIEditableElement
 * implementation, returns itself as the element for in-place editing.
 */
using System.Windows;
using System.Windows.Controls;
using InplaceEditManager;
using BelsaTra.Utils;

namespace CytaRo
{
    // header control, renders header contents
    public partial class InplaceHeaderEditCtrl : UserControl,
        UIEditableElement
    {
        public InplaceHeaderEditCtrl()
        {
            this.InitializeComponent();
        }

        UIElement UIEditableElement.getEditableElement()
        {
            return this;
        }
    }
}
