// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls
{
    public partial class WPFInfoTextBox
    {
        /// <summary>True while the text differs from the saved value; the box then takes its alarming style.</summary>
        public bool AlarmingState { get; set; }
    }
}

namespace BelsaTra.RSControls
{
    public partial class WPFSearchProposalControl
    {
        /// <summary>The proposals shown in the dropdown.</summary>
        public System.Collections.IEnumerable ItemsSource { get; set; }

        /// <summary>The typed text without its selected (auto-completed) tail.</summary>
        public string UnselectedText()
        {
            return Text ?? string.Empty;
        }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    /// <summary>An entry of a favourites list, as menus and drag and drop carry it.</summary>
    public partial interface IFavoriteItem
    {
        string Uid { get; }

        string Name { get; }
    }
}

namespace BelsaTra.RSControls
{
    /// <summary>The sort state of a grid view column header.</summary>
    public enum SortDirections
    {
        None,
        Ascending,
        Descending,
    }
}

namespace BelsaTra.RSControls
{
    public partial class ToggleButtonUtils
    {
        public static readonly System.Windows.DependencyProperty AttachedPopupProperty = System.Windows.DependencyProperty.RegisterAttached(
            "AttachedPopup", typeof(System.Windows.Controls.Primitives.Popup), typeof(ToggleButtonUtils), new System.Windows.PropertyMetadata(null));

        /// <summary>The popup that the toggle button opens (null when none is attached).</summary>
        public static System.Windows.Controls.Primitives.Popup GetAttachedPopup(System.Windows.DependencyObject element)
        {
            return element?.GetValue(AttachedPopupProperty) as System.Windows.Controls.Primitives.Popup;
        }
    }
}

namespace BelsaTra.RSControls
{
    public partial class WPFGridViewColumn
    {
        /// <summary>Whether the column's header lies in the visible part of the scrolled view.</summary>
        public bool IsScrollVisible { get; private set; }

        public void SetScrollVisible(bool isVisible)
        {
            IsScrollVisible = isVisible;
        }
    }
}
