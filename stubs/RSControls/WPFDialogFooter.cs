// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class WPFDialog
    {
        /// <summary>The content shown under the dialog's page.</summary>
        public object Footer { get; set; }

        /// <summary>The extra buttons shown beside OK/Cancel.</summary>
        public System.Windows.FrameworkElement AdditionalButtonsArea { get; set; }
    }
}
