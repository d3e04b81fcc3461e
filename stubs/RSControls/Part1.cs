// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    /// <summary>Picks which entry of a multi-state menu item is shown.</summary>
    public partial interface IStateSelector
    {
    }

    public partial class CommandMenuItemMultiStates
    {
        public IStateSelector StateSelector { get; set; }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenuItem
    {
        /// <summary>The help section that the item's help button opens.</summary>
        public string HelpSection { get; set; }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CommandMenuItem
    {
        /// <summary>Set when the item's submenu is opened to show a bound list (e.g. devices).</summary>
        public bool ExpectedSubmenuOpened { get; set; }

        /// <summary>The property of the bound items that the submenu filters on.</summary>
        public string BindingTarget { get; set; }
    }
}
