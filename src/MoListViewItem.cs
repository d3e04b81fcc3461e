/*
 * List view item that, on a left press without keyboard modifiers, sets its data item as the
 * current concept before the base drag-drop handling runs.
 */
using MOP;
using BelsaTra.RSControls;
using System.Windows.Input;

namespace CytaRo
{
    public class MoListViewItem : WPFDragDropListViewItem
    {
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!MoViewBehaviour.existKeyboardModifiers())
            {
                // DataContext must be a UVItemViewModel here, or the cast throws.
                UVItemViewModel viewModel = (UVItemViewModel)this.DataContext;
                MoTormeraConceptUtils.setConcept(viewModel);
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }
    }
}
