/*
 * Loads the XAML content inside a ScopedTraceNETSafe scope and, through the explicit
 * UIEditableElement implementation, returns the control itself as the element to edit in place.
 */
using System.Windows;
using System.Windows.Controls;
using InplaceEditManager;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class InplaceTagsEditCtrl : UserControl,
        UIEditableElement
    {
        public InplaceTagsEditCtrl()
        {
            using(new ScopedTraceNETSafe("InplaceTagsEditCtrl.ctor", this))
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
