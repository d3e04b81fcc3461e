/*
 * Loads the XAML content inside an HpcHelperNET scope named after the constructor, and implements
 * UIEditableElement by returning the control itself as the element to edit.
 */
using System.Windows;
using System.Windows.Controls;
using InplaceEditManager;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class InplaceEditTrackNumberTitleCtrl : UserControl,
        UIEditableElement
    {
        public InplaceEditTrackNumberTitleCtrl()
        {
            using(new HpcHelperNET("InplaceEditTrackNumberTitleCtrl.ctor"))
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
