/*
 * Drives a popup from which the user picks a meta profile for the encoding profiles data model.
 * Opening splits the model's meta profiles into standard and user-defined lists and lists the
 * device-specific categories. Choosing a category opens a reused child popup with that category's
 * profiles to its right. A non-null selection in any of these lists sets the model's selected meta
 * profile, and the menu then closes. User-defined entries get a shared context menu for rename and
 * delete. Closing strips the item styles and detaches the list sources.
 */
using TormeraComponents;
using EncodingProfiles;
using BelsaTra;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace CytaRo
{
    public partial class MetaProfilesMenu : Popup
    {
        /// <summary>
        /// Read from the static instance when the menu is constructed; OpenMetaProfilesMenu returns
        /// early if it is null.
        /// </summary>
        private EncodingProfilesDataModel dataModel = EncodingProfilesDataModel.Instance;
        /// <summary>
        /// The toggle whose context menu was opened last, kept so that checking a different toggle
        /// can uncheck it.
        /// </summary>
        private ToggleButton tbPreviosButton;
        /// <summary>
        /// Created on the first category choice and reused afterwards, so its SelectionChanged
        /// handler is attached only once.
        /// </summary>
        private DeviceSpecificProfilesMenu deviceSpecificProfilesMenu;

        public MetaProfilesMenu()
        {
            InitializeComponent();
        }

        internal void OpenMetaProfilesMenu()
        {
            if (dataModel == null) return;
            IList<IMetaProfile> metaProfiles = dataModel.MetaProfilesList;
            IList<ICategory> deviceSpecificProfiles = dataModel.DeviceSpecificVideoProfileList;
            // With both lists null or empty there is nothing to show, so the popup stays closed.
            if ((metaProfiles == null || metaProfiles.Count == 0) &&
                (deviceSpecificProfiles == null || deviceSpecificProfiles.Count == 0)) return;
            Boolean customProfilesFound = false;
            // Reset on each opening so the separator from an earlier opening does not stay visible
            // once no user-defined profiles remain.
            userDefinedProfileSeparator.Visibility = Visibility.Collapsed;
            List<IMetaProfile> standardMetaProfiles = new List<IMetaProfile>();
            List<IMetaProfile> userDefinedMetaProfiles = new List<IMetaProfile>();
            // A null meta profile list counts as empty; this path is reached when only
            // device-specific categories exist.
            foreach (IMetaProfile metaProfile in metaProfiles ?? new List<IMetaProfile>())
            {
                if (!metaProfile.IsUserDefined)
                {
                    // Device-specific standard profiles are left out of the standard list.
                    if (!metaProfile.IsDeviceSpecific)
                    {
                        standardMetaProfiles.Add(metaProfile);
                    }
                }
                else
                {
                    if (!customProfilesFound)
                    {
                        userDefinedProfileSeparator.Visibility = Visibility.Visible;
                        customProfilesFound = true;
                    }
                    userDefinedMetaProfiles.Add(metaProfile);
                }
            }

            lsbMetaProfiles.ItemsSource = standardMetaProfiles;
            lsbCustomMetaProfiles.ItemsSource = userDefinedMetaProfiles;
            // Clearing the selection lets the same category be picked again, since
            // SelectionChanged does not fire for an item that is already selected.
            lsbDeviceSpecificProfileCategories.UnselectAll();
            if (deviceSpecificProfiles != null && deviceSpecificProfiles.Count > 0)
            {
                deviceSpecificProfileSeparator.Visibility = Visibility.Visible;
                // The categories are copied into a new list, and the list box is bound to that
                // copy.
                var deviceSpecificMenuList = new List<ICategory>();
                foreach (var deviceSpecificCategory in deviceSpecificProfiles)
                {
                    deviceSpecificMenuList.Add(deviceSpecificCategory);
                }
                lsbDeviceSpecificProfileCategories.ItemsSource = deviceSpecificMenuList;
            }

            IsOpen = true;
        }

        private void lsbMetaProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IMetaProfile metaProfile = (IMetaProfile)lsbMetaProfiles.SelectedItem;
            // The item is null when the selection is cleared, for example when OnClosed resets
            // ItemsSource; the popup is closed in that case too.
            if (metaProfile != null)
            {
                dataModel.SelectedMetaProfile = metaProfile;
            }
            IsOpen = false;
        }

        private void lsbCustomMetaProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IMetaProfile metaProfile = (IMetaProfile)lsbCustomMetaProfiles.SelectedItem;
            if (metaProfile != null)
            {
                dataModel.SelectedMetaProfile = metaProfile;
            }
            IsOpen = false;
        }

        private void lsbDeviceSpecificProfileCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ICategory deviceSpecificCategory = (ICategory)lsbDeviceSpecificProfileCategories.SelectedItem;
            // A cleared selection does nothing and leaves the menu open.
            if (deviceSpecificCategory == null) return;
            // A category with no profiles is ignored, and the menu stays open.
            if (deviceSpecificCategory.Profiles != null && deviceSpecificCategory.Profiles.Count > 0)
            {
                if (deviceSpecificProfilesMenu == null)
                {
                    deviceSpecificProfilesMenu = new DeviceSpecificProfilesMenu();
                    deviceSpecificProfilesMenu.lsbDeviceSpecificProfiles.SelectionChanged +=
                        lsbDeviceSpecificProfiles_SelectionChanged;
                }
                else
                {
                    // Closes the already open child popup so that reopening it applies the new
                    // placement target.
                    deviceSpecificProfilesMenu.IsOpen = false;
                }

                deviceSpecificProfilesMenu.setDataModel(deviceSpecificCategory.Profiles);
                // The container of the selected row is used as the anchor, so the child popup
                // appears beside the chosen category.
                deviceSpecificProfilesMenu.PlacementTarget =
                        (UIElement)lsbDeviceSpecificProfileCategories.ItemContainerGenerator.ContainerFromIndex(lsbDeviceSpecificProfileCategories.SelectedIndex);
                deviceSpecificProfilesMenu.Placement = PlacementMode.Right;
                deviceSpecificProfilesMenu.OpenDeviceSpecificProfilesMenu();
            }
        }

        /// <summary>
        /// Handles selection in the child popup's list, which is the sender here. A profile without
        /// a meta profile closes the menu without changing the selection.
        /// </summary>
        private void lsbDeviceSpecificProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var lb = sender as ListBox;
            var profile = lb.SelectedItem as IProfile;
            if (profile != null && profile.MetaProfile != null)
            {
                dataModel.SelectedMetaProfile = profile.MetaProfile;
            }
            IsOpen = false;
        }

        /// <summary>
        /// Limits the category panel to a third of the rows, rounded up, plus half a row. For
        /// example, 7 items of height 20 give Ceiling(7/3) = 3, so 3 * 20 + 10 = 70.
        /// </summary>
        void lsbDeviceSpecificProfileCategories_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var lb = sender as ListBox;
            if (lb.ItemContainerGenerator.Items.Count > 0)
            {
                var itemsPresenter = GUIUtils.FindVisualChild<ItemsPresenter>(lb);
                var panel = VisualTreeHelper.GetChild(itemsPresenter, 0) as Panel;
                // If the first container is not generated yet, firstItem is null, the calculation
                // throws, and the fixed 250 is used instead.
                try
                {
                    var firstItem = lb.ItemContainerGenerator.ContainerFromIndex(0) as FrameworkElement;
                    double v_maxHeight = (int)Math.Ceiling((double)lb.Items.Count / 3) * firstItem.ActualHeight;
                    v_maxHeight += firstItem.ActualHeight / 2;
                    panel.MaxHeight = v_maxHeight;
                }
                catch (Exception)
                {
                    panel.MaxHeight = 250;
                }
            }
        }

        private void btContextMenu_Checked(object sender, RoutedEventArgs e)
        {
            var tb = (ToggleButton)e.Source;
            // Keeps at most one toggle checked by unchecking the previous one when a different
            // toggle is checked.
            if (tbPreviosButton != null && !tbPreviosButton.Equals(tb))
            {
                tbPreviosButton.IsChecked = false;
            }
            tbPreviosButton = tb;
            // All toggles share one context menu resource. Its PlacementTarget records which
            // toggle opened it, and the rename and delete handlers read their profile from that
            // toggle.
            ContextMenu cm = (ContextMenu)GUIUtils.GetResource("contextMenu", Resources);
            cm.PlacementTarget = tb;
            cm.Placement = PlacementMode.Right;
            cm.IsOpen = true;
            // Unchecking the toggle on close lets the same toggle open the menu again.
            cm.Closed += (a, b) => { tb.IsChecked = false; };
        }

        private void MenuItem_Click_Rename(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
            ContextMenu context = (ContextMenu)((MenuItem)sender).Parent;
            // The meta profile is taken from the Tag of the toggle that the shared context menu
            // was placed on.
            IMetaProfile mp = (IMetaProfile)((ToggleButton)context.PlacementTarget).Tag;
            dataModel.renameUserDefinedMetaProfile(mp);
        }

        private void MenuItem_Click_Delete(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
            ContextMenu context = (ContextMenu)((MenuItem)sender).Parent;
            IMetaProfile mp = (IMetaProfile)((ToggleButton)context.PlacementTarget).Tag;
            dataModel.deleteUserDefinedMetaProfile(mp);
        }

        void Grid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking right clicks as handled keeps them from reaching enclosing elements.
            e.Handled = true;
        }

        /// <summary>
        /// Scrolls by the raw wheel delta and marks the event handled, so no other handler scrolls
        /// as well. For example, one notch up (Delta 120) lowers the offset by 120.
        /// </summary>
        void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scv = (ScrollViewer)sender;
            scv.ScrollToVerticalOffset(scv.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        /// <summary>
        /// Before the base close logic runs, styles are removed from every generated item container
        /// and its children, and then all three lists are detached from their sources.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            for (int v_i = 0; v_i < lsbMetaProfiles.Items.Count; v_i++)
            {
                // Containers that have not been generated come back null and are skipped.
                var v_lbi = lsbMetaProfiles.ItemContainerGenerator.ContainerFromIndex(v_i) as ListBoxItem;
                if (v_lbi != null)
                {
                    GUIUtils.RemoveAllStylesFromChildren(v_lbi);
                    v_lbi.Style = null;
                }
            }

            for (int v_i = 0; v_i < lsbCustomMetaProfiles.Items.Count; v_i++)
            {
                var v_lbi = lsbCustomMetaProfiles.ItemContainerGenerator.ContainerFromIndex(v_i) as ListBoxItem;
                if (v_lbi != null)
                {
                    GUIUtils.RemoveAllStylesFromChildren(v_lbi);
                    v_lbi.Style = null;
                }
            }

            for (int v_i = 0; v_i < lsbDeviceSpecificProfileCategories.Items.Count; v_i++)
            {
                var v_lbi = lsbDeviceSpecificProfileCategories.ItemContainerGenerator.ContainerFromIndex(v_i) as ListBoxItem;
                if (v_lbi != null)
                {
                    GUIUtils.RemoveAllStylesFromChildren(v_lbi);
                    v_lbi.Style = null;
                }
            }

            lsbMetaProfiles.ItemsSource = null;
            lsbCustomMetaProfiles.ItemsSource = null;
            lsbDeviceSpecificProfileCategories.ItemsSource = null;

            base.OnClosed(e);
        }
    }
}
