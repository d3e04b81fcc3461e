/*
 * A read-only text box that selects all of its text when it gets focus or is left-clicked,
 * scrolling back to the start first. It can be given a one-item context menu that copies the whole
 * text to the clipboard.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class ReadOnlyEditBoxWithCopyMenu : TextBox
    {
        public ReadOnlyEditBoxWithCopyMenu()
        {
            IsReadOnly = true;
        }

        /// <summary>
        /// Replaces any existing context menu. The copy item copies the full Text, not just the
        /// current selection.
        /// </summary>
        public void initContextMenu(string menuCopyHeader)
        {
            var copy = new MenuItem();
            copy.Header = menuCopyHeader;
            copy.Click += (a,b) => { Clipboard.SetText(Text); };
            var contextMenu = new ContextMenu();
            contextMenu.Items.Add(copy);

            ContextMenu = contextMenu;
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            this.ScrollToHome();
            this.SelectAll();
        }

        protected override void OnMouseUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                this.ScrollToHome();
                this.SelectAll();
            }
        }
    }
}
