/*
 * Forwards search settings to the embedded searchContextMenuUserControl: the GrayedText dependency
 * property pushes each new value on through its change callback. setUseExternalDropdownButton
 * shows the drop-down button and hands one external context menu to both the button and the inner
 * control, with this control as placement target.
 */
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchToolbar_SearchContextMenuButton.xaml
    /// </summary>
    public partial class SearchToolbar_SearchContextMenuButton : UserControl
    {
        public static readonly DependencyProperty GrayedTextProperty = DependencyProperty.Register(
          "GrayedText", typeof(string), typeof(SearchToolbar_SearchContextMenuButton),
           new PropertyMetadata(string.Empty, onGrayedTextChanged));

        /// <summary>
        /// Runs on each change of GrayedText, whether set directly, by binding or by style; it does
        /// not run for the empty default, so the inner control keeps its own value until the first
        /// change.
        /// </summary>
        private static void onGrayedTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SearchToolbar_SearchContextMenuButton).searchContextMenuUserControl.GrayedText = e.NewValue as string;
        }

        public string GrayedText
        {
            get { return (string)GetValue(GrayedTextProperty); }
            set { SetValue(GrayedTextProperty, value); }
        }

        public void setUseExternalDropdownButton(RSControls.ContextMenu_StaysOpen contextMenu)
        {
            buttonDropDownMenu_SearchMode.Visibility = Visibility.Visible;
            buttonDropDownMenu_SearchMode.attachContextMenu(contextMenu);
            buttonDropDownMenu_SearchMode.setMenuPlacementTarget(this);
            // The button and the menu itself are both pointed at this control, so the menu opens
            // positioned against this whole control.
            contextMenu.PlacementTarget = this;

            searchContextMenuUserControl.setPopupPlacementTarget(this);
            searchContextMenuUserControl.setExternalContextMenu(contextMenu);
        }
    }
}
