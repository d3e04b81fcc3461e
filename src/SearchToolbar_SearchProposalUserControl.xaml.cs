/*
 * Wraps searchProposalsControl and forwards settings to it. A change to the GrayedText dependency
 * property is copied into the inner control by the static callback. setUseExternalDropdownButton
 * reveals the drop-down button and shares one external context menu between that button and the
 * inner control, anchoring both to this control.
 */
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchToolbar_SearchProposalUserControl.xaml
    /// </summary>
    public partial class SearchToolbar_SearchProposalUserControl : UserControl
    {
        public SearchToolbar_SearchProposalUserControl()
        {
            // Creates the XAML children that the GrayedText callback and
            // setUseExternalDropdownButton dereference, so those only work after construction.
            InitializeComponent();
        }

        public static readonly DependencyProperty GrayedTextProperty = DependencyProperty.Register(
          "GrayedText", typeof(string), typeof(SearchToolbar_SearchProposalUserControl),
           new PropertyMetadata(string.Empty, onGrayedTextChanged));

        private static void onGrayedTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SearchToolbar_SearchProposalUserControl).searchProposalsControl.GrayedText = e.NewValue as string;
        }

        public string GrayedText
        {
            get { return (string)GetValue(GrayedTextProperty); }
            set { SetValue(GrayedTextProperty, value); }
        }

        public void setUseExternalDropdownButton(RSControls.ContextMenu_StaysOpen contextMenu)
        {
            buttonDropDownMenu.Visibility = Visibility.Visible;
            // Unlike the context-menu button variant, this passes an explicit null second
            // argument.
            buttonDropDownMenu.attachContextMenu(contextMenu, null);
            buttonDropDownMenu.setMenuPlacementTarget(this);
            contextMenu.PlacementTarget = this;

            // The inner popup gets the same target and menu as the button, so both open against
            // this control.
            searchProposalsControl.setPopupPlacementTarget(this);
            searchProposalsControl.setExternalContextMenu(contextMenu);
        }

    }
}
