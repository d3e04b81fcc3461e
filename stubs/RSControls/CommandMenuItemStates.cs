// Stand-in for the product's RSControls library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    /// <summary>Picks which entry of a multi-state menu item is shown.</summary>
    public partial interface IStateSelector
    {
        /// <summary>The index of the child to show for these items; -1 shows none.</summary>
        int GetStateIndex(System.Collections.Generic.List<object> relatedItems);
    }

    public partial class CommandMenuItemMultiStates
    {
        public IStateSelector StateSelector { get; set; }

        /// <summary>Keeps the related items; once they are set, shows only the child its selector picks (none for -1).</summary>
        public override System.Collections.Generic.List<object> RelatedItems
        {
            get { return base.RelatedItems; }
            set
            {
                base.RelatedItems = value;
                if (StateSelector == null || base.RelatedItems.Count == 0)
                    return;
                int index = StateSelector.GetStateIndex(base.RelatedItems);
                int i = 0;
                foreach (var child in System.Linq.Enumerable.OfType<CommandMenuItem>(Items))
                    child.Visibility = i++ == index ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                Visibility = index < 0 ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            }
        }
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
