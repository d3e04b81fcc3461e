/*
 * Loads the XAML content inside a ScopedTraceNETSafe scope and, through the explicitly implemented
 * UIEditableElement, returns the control itself as the element to edit in place.
 */
using System.Windows;
using System.Windows.Controls;
using InplaceEditManager;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class InplaceEditTitleCtrl : UserControl,
        UIEditableElement
    {
        public InplaceEditTitleCtrl()
        {
            using(new ScopedTraceNETSafe("InplaceEditTitleCtrl.ctor", this))
            {
                this.InitializeComponent();
            }
        }

        UIElement UIEditableElement.getEditableElement()
        {
            return this;
        }
    }
}
