/*
 * Check boxes that swallow preview double-clicks. The view variant is three-state but never
 * toggles itself, so only code or bindings change its state.
 */
using System.Windows.Controls;

namespace CytaRo
{
    public class MoCheckBox : CheckBox
    {
        protected override void OnPreviewMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
    }

    public class MoViewCheckBox : MoCheckBox
    {
        public MoViewCheckBox()
        {
         IsThreeState = true;
        }
        protected override void OnToggle()
        {
            // nop
        }
    }
}
