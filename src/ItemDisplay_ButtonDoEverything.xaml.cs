/*
 * Shows a button that switches the tag editor into edit mode. It binds to the shared item display
 * model and re-evaluates the button's enabled state whenever the current display item changes.
 */
using SolneTor;
using ManagedInterfaces;
using MOP;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.ComponentModel;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for ItemDisplay_ButtonDoEverything.xaml
    /// </summary>
    public partial class ItemDisplay_ButtonDoEverything : UserControl
    {
        public ItemDisplay_ButtonDoEverything()
        {
            // Construction runs inside profiling and trace scopes named after the constructor,
            // which are disposed when it ends.
            using (HpcHelperNET hpcHelper1 = new HpcHelperNET("ItemDisplay_ButtonDoEverything.ctor"))
            using (ScopedTraceNET traceHelper = new ScopedTraceNET("ItemDisplay_ButtonDoEverything.ctor"))
            {
                InitializeComponent();
                this.DataContext = GlobalItemDisplayDataModel.Instance;
                GlobalItemDisplayDataModel.Instance.PropertyChanged += GlobalItemDisplay_PropertyChanged;
            }
        }

        private void GlobalItemDisplay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The enabled state is read from the menu-bar action state, so it updates only on
            // CurrentDisplayItem changes and stays as it is while the manager is null.
            if (e.PropertyName == "CurrentDisplayItem" && MoTabHolder.MusicOrganizerManaged != null)
            {
                editTagsButton.IsEnabled = MoTabHolder.MusicOrganizerManaged.getTagsMenuActionsState(MoFunctionsLocation.MenuBar).IsSwitchToEditModeEnabled;
            }
        }
        private void EditTags_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.SwitchToEditMode, null);
        }
    }
}
