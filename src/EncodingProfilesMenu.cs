/*
 * Runs a popup for picking an audio or video encoding profile: a tree on the left lists the data
 * model's groups, each wrapped in a GroupViewModel, followed by a "create new" entry, and a list
 * on the right shows the profiles of the category that was clicked or hovered, followed by its own
 * "create new" entry. setDataModel must be called before OpenEncodingProfilesMenu, which rebuilds
 * the tree and opens the popup. Tree items opt in through the HookToSubTreeItem attached property,
 * which attaches click, hover-delay, highlight and tooltip logic once layout has run. Choosing a
 * profile or a "create new" entry closes the popup and calls into the data model, and toggle
 * buttons open context menus for creating, editing or deleting a profile.
 */
#region Using directives

using System;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using TormeraComponents;
using EncodingProfiles;

using BelsaTra.Utils;
using BelsaTra.RSControls;

#endregion

namespace CytaRo {
    public partial class EncodingProfilesMenu: Popup {
        #region HookToSubTreeItemProperty

        /// <summary>
        /// Attached flag set from item templates inside the tree; a change triggers
        /// OnHookToSubTreeItemChanged, but only a change to true hooks anything, and setting it
        /// back to false detaches nothing.
        /// </summary>
        public static readonly DependencyProperty HookToSubTreeItemProperty = DependencyProperty.RegisterAttached(
            "HookToSubTreeItem",
            typeof(bool),
            typeof(EncodingProfilesMenu),
            new FrameworkPropertyMetadata(false, OnHookToSubTreeItemChanged)
        );

        public static bool GetHookToSubTreeItem(DependencyObject d) { return (bool)d.GetValue(HookToSubTreeItemProperty); }
        public static void SetHookToSubTreeItem(DependencyObject d, bool value) { d.SetValue(HookToSubTreeItemProperty, value); }

        #endregion

        #region Variable definition

        /// <summary>
        /// Null until setDataModel runs; OpenEncodingProfilesMenu does nothing while it is null,
        /// and the event handlers below use it without checking.
        /// </summary>
        private TormeraComponents.EncodingProfilesDataModel epDataModel = null;

        /// <summary>
        /// Chosen at each open and passed to every data-model call, so create, edit, delete and
        /// select act on the audio or video list the popup was opened for.
        /// </summary>
        internal bool profilesTypeIsAudio = false;

        /// <summary>
        /// The same dictionary instance is handed to every GroupViewModel built; if none was
        /// supplied, an empty one is created on the first build and kept.
        /// </summary>
        internal Dictionary<string, bool> stateOfGroups;

        /// <summary>
        /// ArrayLists raise no change notifications, so the views bound to these lists are
        /// refreshed by hand after each refill.
        /// </summary>
        private ArrayList extendedCategoriesList;
        private ArrayList extendedProfilesList;
        private ICollectionView categoriesCollectionView;
        private ICollectionView profilesCollectionView;

        /// <summary>
        /// The one tree item currently painted with the selection brush, either a category or a
        /// profile; it is used to repaint the old item and to skip reopening the category already
        /// shown.
        /// </summary>
        private Control previousSelectedCategory = null;
        private ToggleButton displayedButton = new ToggleButton();
        /// <summary>
        /// Last toggle button that opened a context menu, kept so it can be unchecked when a
        /// different one opens.
        /// </summary>
        private ToggleButton tbPreviosButton = null;
        /// <summary>
        /// Editable-profile menu kept between mouse down and mouse up so the release can turn
        /// StaysOpen off.
        /// </summary>
        private ContextMenu profilesContextMenu = null;

        private Brush strSelectedBgBrush = Brushes.Transparent;
        private Brush defaultBackgroundBrush = Brushes.Transparent;
        /// <summary>
        /// Filled from strSelectedBgBrush at each open, with gray as the fallback if that
        /// assignment throws.
        /// </summary>
        private Brush selectedBgBrush = null;

        /// <summary>
        /// Hover delay: entering a tree item starts it and stores the item in Tag, leaving stops
        /// it, and a tick after 500 ms opens that item as if it were clicked.
        /// </summary>
        private DispatcherTimer delayingTimer;

        #endregion

        #region Initialization logic

        public EncodingProfilesMenu() {
            InitializeComponent();
            InitializeDelayingTimer();
        }

        void InitializeDelayingTimer() {
            delayingTimer = new DispatcherTimer();
            delayingTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            delayingTimer.Tick += new EventHandler(timer_Tick_TryOpenSelectedCategory);
        }

        #endregion

        #region Data Model and State Controls

        internal void setDataModel(EncodingProfilesDataModel model) {
            this.epDataModel = model;
        }

        internal void SetStateOfGroups(Dictionary<string, bool> stateOfGroups) {
            this.stateOfGroups = stateOfGroups;
        }

        /// <summary>
        /// Each open rebuilds the tree from the model's groups for the requested kind, so changes
        /// the model made since the last open are shown.
        /// </summary>
        internal void OpenEncodingProfilesMenu(bool profilesTypeIsAudio) {
            if(epDataModel == null)
                return;

            this.profilesTypeIsAudio = profilesTypeIsAudio;

            GetBackgroundBrushesOfItems();
            BuildLeftSideItemSourceAndUpdateSelectedItem(epDataModel.getProfilesGroups(profilesTypeIsAudio));

            this.IsOpen = true;
        }

        void GetBackgroundBrushesOfItems() {
            try {
                selectedBgBrush = strSelectedBgBrush;
            } catch(Exception) {
                selectedBgBrush = Brushes.Gray;
            }
        }

        /// <summary>
        /// Containers for the tree items exist only after generation, so the "create new" wiring is
        /// queued at Loaded priority instead of running right away.
        /// </summary>
        void BuildLeftSideItemSourceAndUpdateSelectedItem(IList<IGroup> groups) {
            BuildLeftSideItemSource(groups);
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => {
                AddLogicToCreateNewProfileButton();
            }));
        }

        /// <summary>
        /// Relies on BuildLeftSideItemSource appending the CreateNewEncodingProfile entry last; if
        /// the list was left empty because the groups were null, nothing is wired.
        /// </summary>
        void AddLogicToCreateNewProfileButton() {
            if(extendedCategoriesList.Count == 0)
                return;

            CreateNewEncodingProfile item = extendedCategoriesList[extendedCategoriesList.Count - 1] as CreateNewEncodingProfile;
            TreeViewItem treeItem = trvListOfCategories.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;

            AddClickEventToCreateNewProfileItem(treeItem);
            AddTooltipToCreateNewProfileItem(treeItem);
        }

        void AddClickEventToCreateNewProfileItem(TreeViewItem treeItem) {
            // Releasing the mouse on the tree's "create new" entry closes the popup and asks for a
            // new profile with no default name.
            treeItem.PreviewMouseLeftButtonUp += (a, b) => {
                IsOpen = false;
                epDataModel.createNewCustomProfile(profilesTypeIsAudio, null);
            };
        }

        void AddTooltipToCreateNewProfileItem(TreeViewItem treeItem) {
            if(treeItem == null)
                return;

            string tooltipMessage = GUIUtils.GetStringResource("IDS_ADVANCEDENCODING_TOOLTIP_CREATE_PROFILE");
            SetTooltipToFrameworkElement(tooltipMessage, treeItem);
        }

        /// <summary>
        /// The list and its view are created once and bound as ItemsSource; later calls only clear
        /// and refill them. The list is cleared before the null check, so null groups leave an
        /// empty tree with no "create new" entry.
        /// </summary>
        void BuildLeftSideItemSource(IList<IGroup> groups) {
            if(extendedCategoriesList == null)
                extendedCategoriesList = new ArrayList();

            if(categoriesCollectionView == null) {
                categoriesCollectionView = CollectionViewSource.GetDefaultView(extendedCategoriesList);
                trvListOfCategories.ItemsSource = categoriesCollectionView;
            }

            extendedCategoriesList.Clear();
            if(groups == null)
                return;

            if(stateOfGroups == null)
                stateOfGroups = new Dictionary<string, bool>();

            foreach(IGroup g in groups) {
                GroupViewModel groupView = new GroupViewModel(g, stateOfGroups);
                extendedCategoriesList.Add(groupView);
            }

            // Must stay the last entry, because AddLogicToCreateNewProfileButton finds it by
            // position.
            CreateNewEncodingProfile createNewProfileCat = new CreateNewEncodingProfile();
            extendedCategoriesList.Add(createNewProfileCat);

            categoriesCollectionView.Refresh();
        }

        #endregion

        #region Hook to SubTree Item logic

        /// <summary>
        /// The owning menu is taken as the Parent of the element's visual root; if that is not an
        /// EncodingProfilesMenu, the change is ignored.
        /// </summary>
        static void OnHookToSubTreeItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            FrameworkElement frameworkElement = d as FrameworkElement;
            if(frameworkElement == null)
                return;

            EncodingProfilesMenu instance = GetInstanceFromChildElement(frameworkElement);
            if(instance == null)
                return;

            instance.ProcessHookToSubTreeItem((d as FrameworkElement), (bool)e.NewValue);
        }

        static EncodingProfilesMenu GetInstanceFromChildElement(FrameworkElement element) {
            FrameworkElement didFoundInstance = GUIUtils.FindVisualRoot(element) as FrameworkElement;
            if(didFoundInstance == null)
                return null;

            return didFoundInstance.Parent as EncodingProfilesMenu;
        }

        /// <summary>
        /// The hookable element sits inside an item template, so the TreeViewItem that contains it
        /// is looked up and hooked instead.
        /// </summary>
        void ProcessHookToSubTreeItem(FrameworkElement hookableElement, bool needsToBeHooked) {
            TreeViewItem treeItem = GUIUtils.FindVisualAncestorByType<TreeViewItem>(hookableElement);
            if(needsToBeHooked)
                HookToTreeViewItem(treeItem);
        }

        /// <summary>
        /// Queued at Loaded priority so the item's Header and layout are ready. Handlers are
        /// attached before the initial highlight is applied.
        /// </summary>
        void HookToTreeViewItem(TreeViewItem treeItem) {
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => {
                HookToTreeViewItem_AddSelectionOfCategoryLogic(treeItem);
                HookToTreeViewItem_AddSelectionOfProfileLogic(treeItem);

                HookToTreeViewItem_CheckIfNeedsToBeSelected(treeItem);
            }));
        }

        void HookToTreeViewItem_AddSelectionOfCategoryLogic(TreeViewItem treeItem) {
            // TreeView's built-in selection is undone at once; highlighting is done only by
            // painting the background in SetSelectionBackground.
            treeItem.Selected += (a, b) => { treeItem.IsSelected = false; };

            // A press opens the item at once, while hovering opens it only after the delay timer
            // fires.
            treeItem.PreviewMouseLeftButtonDown += (a, b) => {
                TryOpenSelectedCategory(treeItem);
            };

            treeItem.MouseEnter += (a, b) => {
                delayingTimer.Start();
                delayingTimer.Tag = treeItem;
            };

            treeItem.MouseLeave += (a, b) => {
                delayingTimer.Stop();
            };
        }

        /// <summary>
        /// Only applies to items whose Header is an IProfile, meaning profiles that appear directly
        /// in the tree; releasing the mouse on one selects it and closes the popup.
        /// </summary>
        void HookToTreeViewItem_AddSelectionOfProfileLogic(TreeViewItem treeItem) {
            IProfile profile = treeItem.Header as IProfile;
            if(profile == null)
                return;

            treeItem.MouseLeftButtonUp += (a, b) => {
                IsOpen = false;
                epDataModel.selectProfile(profilesTypeIsAudio, profile);
            };

            SetTooltipToFrameworkElement(profile.ProfileSummary, treeItem);
        }

        /// <summary>
        /// Highlights the category holding the current profile and shows its profiles, or
        /// highlights a matching profile item. Since only one item stays painted, the last matching
        /// item hooked wins.
        /// </summary>
        void HookToTreeViewItem_CheckIfNeedsToBeSelected(TreeViewItem treeItem) {
            SelectCategoryIfNeeded(treeItem);
            SelectProfileIfNeeded(treeItem);
        }

        void SelectProfileIfNeeded(TreeViewItem treeItem) {
            IProfile profile = treeItem.Header as IProfile;
            if(profile == null)
                return;

            // Matches by FriendlyName against either the selected audio or the selected video
            // profile, whichever kind the popup was opened for.
            if(profile.FriendlyName == epDataModel.SelectedAudioProfile || profile.FriendlyName == epDataModel.SelectedVideoProfile)
                SetSelectionBackground(treeItem);
        }

        void SelectCategoryIfNeeded(TreeViewItem treeItem) {
            ICategory category = treeItem.Header as ICategory;
            if(category == null)
                return;

            IProfile dummy = CheckIfCurrentProfileIsInList(category.Profiles);
            if(dummy != null) {
                SetSelectionBackground(treeItem);
                CreateListOfProfilesOnRightSideAndUpdateSelectedItem(category.Profiles);
            }
        }

        /// <summary>
        /// Keeps the single-highlight rule: the previous item is reset to the transparent default
        /// before the new one is painted and remembered.
        /// </summary>
        void SetSelectionBackground(TreeViewItem treeItem) {
            RevertPreviousSelectedSubTreeItemBackgroundToNormal();
            treeItem.Background = selectedBgBrush;
            previousSelectedCategory = treeItem;
        }

        void RevertPreviousSelectedSubTreeItemBackgroundToNormal() {
            if(previousSelectedCategory != null) {
                previousSelectedCategory.Background = defaultBackgroundBrush;
            }
        }

        void timer_Tick_TryOpenSelectedCategory(object sender, EventArgs e) {
            TreeViewItem item = delayingTimer.Tag as TreeViewItem;
            TryOpenSelectedCategory(item);
        }

        /// <summary>
        /// Stopping the timer first keeps a pending hover tick from firing after a click. Returning
        /// early when the item is already highlighted stops repeated hovers from rebuilding the
        /// list. For an item that is not a category, the right list is emptied.
        /// </summary>
        void TryOpenSelectedCategory(TreeViewItem subTreeItem) {
            delayingTimer.Stop();
            if(subTreeItem == previousSelectedCategory)
                return;

            SetSelectionBackground(subTreeItem);
            ICategory category = subTreeItem.Header as ICategory;

            IList<IProfile> subTreeCategoryProfiles = null;
            if(category != null)
                subTreeCategoryProfiles = category.Profiles;
            CreateListOfProfilesOnRightSideAndUpdateSelectedItem(subTreeCategoryProfiles);
        }

        /// <summary>
        /// Example: if the current profile is third in the list, the view's current item moves to
        /// it and indexToScroll becomes 2. With no match, the current item is cleared and the list
        /// scrolls to index 0.
        /// </summary>
        void CreateListOfProfilesOnRightSideAndUpdateSelectedItem(IList<IProfile> listOfProfiles) {
            CreateListOfProfilesInRightSide(listOfProfiles);

            IProfile dummy = CheckIfCurrentProfileIsInList(listOfProfiles);
            int indexToScroll = 0;
            if(dummy != null) {
                profilesCollectionView.MoveCurrentTo(dummy);
                indexToScroll = listOfProfiles.IndexOf(dummy);
            } else
                profilesCollectionView.MoveCurrentTo(null);

            profilesCollectionView.Refresh();
            // Scrolling and tooltips need generated containers, so both wait until Loaded
            // priority; the count check covers an empty list.
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => {
                if(lsbListOfProfiles.Items.Count > 0 && indexToScroll < lsbListOfProfiles.Items.Count)
                    lsbListOfProfiles.ScrollIntoView(lsbListOfProfiles.Items[indexToScroll]);

                SetToolTipsInRightSideList();
            }));

            // CreateListOfProfilesInRightSide detached this handler before refilling, so the
            // refill and the current-item move cannot reach it, because it closes the popup and
            // selects a profile. Removing it first and adding it again leaves at most one
            // subscription.
            lsbListOfProfiles.SelectionChanged += new SelectionChangedEventHandler(lsbListOfProfiles_SelectionChanged);
        }

        /// <summary>
        /// Example: profiles [A, B] become [A, B, create] with the create entry's
        /// DefaultProfileName set to A's Name. An empty list yields only a create entry with a null
        /// name, and null yields an empty list.
        /// </summary>
        void CreateListOfProfilesInRightSide(IList<IProfile> originalListOfProfiles) {
            if(extendedProfilesList == null)
                extendedProfilesList = new ArrayList();

            if(profilesCollectionView == null) {
                profilesCollectionView = CollectionViewSource.GetDefaultView(extendedProfilesList);
                lsbListOfProfiles.ItemsSource = profilesCollectionView;
            }

            extendedProfilesList.Clear();
            lsbListOfProfiles.SelectionChanged -= new SelectionChangedEventHandler(lsbListOfProfiles_SelectionChanged);
            if(originalListOfProfiles == null)
                return;

            foreach(IProfile p in originalListOfProfiles)
                extendedProfilesList.Add(p);

            CreateNewEncodingProfile createNewProfile = new CreateNewEncodingProfile();
            if(originalListOfProfiles.Count > 0)
                createNewProfile.DefaultProfileName = originalListOfProfiles[0].Name;
            extendedProfilesList.Add(createNewProfile);
        }

        /// <summary>
        /// Returns the first profile whose FriendlyName equals either selected profile name, or
        /// null when the list is null or has no match.
        /// </summary>
        IProfile CheckIfCurrentProfileIsInList(IList<IProfile> lstProfiles) {
            if(lstProfiles == null)
                return null;

            foreach(IProfile profile in lstProfiles) {
                if(profile.FriendlyName == epDataModel.SelectedAudioProfile || profile.FriendlyName == epDataModel.SelectedVideoProfile)
                    return profile;
            }

            return null;
        }

        /// <summary>
        /// Items whose container has not been generated yet are skipped; a profile gets its summary
        /// and the create entry gets the resource string.
        /// </summary>
        void SetToolTipsInRightSideList() {
            if(extendedProfilesList == null || extendedProfilesList.Count == 0)
                return;

            foreach(Object item in extendedProfilesList) {
                string tooltipMessage = null;
                if(item is IProfile)
                    tooltipMessage = (item as IProfile).ProfileSummary;
                else if(item is CreateNewEncodingProfile)
                    tooltipMessage = GUIUtils.GetStringResource("IDS_ADVANCEDENCODING_TOOLTIP_CREATE_PROFILE");

                FrameworkElement presentationItem = lsbListOfProfiles.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
                if(presentationItem != null)
                    SetTooltipToFrameworkElement(tooltipMessage, presentationItem);
            }
        }

        /// <summary>
        /// Each call adds a new tooltip and one more MouseEnter handler. That handler sets the
        /// horizontal offset to the cursor's X position inside the element, so the tooltip lines up
        /// with the pointer. Text wraps within 300 units.
        /// </summary>
        void SetTooltipToFrameworkElement(string message, FrameworkElement parent) {
            ToolTip tooltip = new ToolTip();
            tooltip.MaxWidth = 300;
            tooltip.Placement = PlacementMode.Custom;
            tooltip.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(placeTooltip);
            parent.MouseEnter += (object sender, MouseEventArgs e) => {
                Point position = Mouse.GetPosition(parent);
                tooltip.HorizontalOffset = position.X;
            };

            TextBlock textBlock = new TextBlock();
            textBlock.Text = message;
            textBlock.TextWrapping = TextWrapping.Wrap;
            tooltip.Content = textBlock;

            parent.ToolTip = tooltip;
        }

        /// <summary>
        /// WPF tries these placements in order and uses the first that fits on screen: below the
        /// target, above it, below and to the left, then above and to the left. The primary axis
        /// tells WPF which direction it may flip a placement along.
        /// </summary>
        public CustomPopupPlacement[] placeTooltip(
            Size popupSize, Size targetSize, Point offset
            ) {
            CustomPopupPlacement placement1 =
                new CustomPopupPlacement(
                    new Point(0, targetSize.Height),
                    PopupPrimaryAxis.None
                    );

            CustomPopupPlacement placement2 =
                new CustomPopupPlacement(
                    new Point(0, -popupSize.Height),
                    PopupPrimaryAxis.Vertical
                    );

            CustomPopupPlacement placement3 =
                new CustomPopupPlacement(
                    new Point(-popupSize.Width, targetSize.Height),
                    PopupPrimaryAxis.Horizontal
                    );

            CustomPopupPlacement placement4 =
                new CustomPopupPlacement(
                    new Point(-popupSize.Width, -popupSize.Height),
                    PopupPrimaryAxis.None
                    );

            CustomPopupPlacement[] ttplaces =
                new CustomPopupPlacement[] { placement1, placement2, placement3, placement4 };

            return ttplaces;
        }

        /// <summary>
        /// The popup is closed first in every case. A profile is selected, and a create entry
        /// passes on the name of the category's first profile, which may be null.
        /// </summary>
        void lsbListOfProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            IsOpen = false;
            Object selectedItem = lsbListOfProfiles.SelectedItem;
            if(selectedItem is IProfile) {
                IProfile encProfile = selectedItem as IProfile;
                epDataModel.selectProfile(profilesTypeIsAudio, encProfile);
            } else if(selectedItem is CreateNewEncodingProfile) {
                CreateNewEncodingProfile createNewProfile = selectedItem as CreateNewEncodingProfile;
                epDataModel.createNewCustomProfile(profilesTypeIsAudio, createNewProfile.DefaultProfileName);
            }
        }

        #endregion

        #region Context Menu Logic

        /// <summary>
        /// Opens the read-only profile menu beside the checked button. PlacementTarget must be that
        /// button, because ExtractProfileFromMenuItem reads the profile from its Tag. Closing the
        /// menu unchecks the button.
        /// </summary>
        void btContextMenuOpener_Checked(object sender, RoutedEventArgs e) {
            ToggleButton checkedToggleButton = (ToggleButton)e.Source;

            CheckIfPreviousToggleButtonNeedsToBeUnchecked(checkedToggleButton);

            IProfile profile = checkedToggleButton.Tag as IProfile;
            if(profile == null)
                return;

            ContextMenu contextMenu = GUIUtils.GetResource("contextMenuReadonlyProfile", this.Resources) as ContextMenu;
            contextMenu.PlacementTarget = checkedToggleButton;
            contextMenu.Placement = PlacementMode.Right;
            contextMenu.IsOpen = true;

            contextMenu.Closed += (a, b) => {
                checkedToggleButton.IsChecked = false;
            };
        }

        /// <summary>
        /// Unchecks the previously used button only if it differs from this one, then remembers
        /// this one as the previous button.
        /// </summary>
        void CheckIfPreviousToggleButtonNeedsToBeUnchecked(ToggleButton toggleButton) {
            if(tbPreviosButton != null && tbPreviosButton != toggleButton) {
                tbPreviosButton.IsChecked = false;
            }
            tbPreviosButton = toggleButton;
        }

        /// <summary>
        /// Each menu handler closes the popup and acts on the profile's Name for the current audio
        /// or video kind.
        /// </summary>
        void MenuItem_CreateProfile_Click(object sender, RoutedEventArgs e) {
            IsOpen = false;

            IProfile profile = ExtractProfileFromMenuItem(sender as MenuItem);
            epDataModel.createNewCustomProfile(profilesTypeIsAudio, profile.Name);
        }

        void MenuItem_EditProfile_Click(object sender, RoutedEventArgs e) {
            IsOpen = false;

            IProfile profile = ExtractProfileFromMenuItem(sender as MenuItem);
            epDataModel.editProfile(profilesTypeIsAudio, profile.Name);
        }

        void MenuItem_DeleteProfile_Click(object sender, RoutedEventArgs e) {
            IsOpen = false;

            IProfile profile = ExtractProfileFromMenuItem(sender as MenuItem);
            epDataModel.deleteProfile(profilesTypeIsAudio, profile.Name);
        }

        /// <summary>
        /// Expects the menu item to be a direct child of a ContextMenu whose PlacementTarget is a
        /// ToggleButton tagged with an IProfile; any other shape makes these casts throw.
        /// </summary>
        IProfile ExtractProfileFromMenuItem(MenuItem menuItem) {
            ContextMenu parentMenu = (ContextMenu)(menuItem.Parent);
            return (IProfile)((ToggleButton)parentMenu.PlacementTarget).Tag;
        }

        /// <summary>
        /// A press on a button that is already checked is ignored because its menu is already open.
        /// Otherwise the button is checked by hand and the editable menu is opened with StaysOpen
        /// set for the rest of the press.
        /// </summary>
        void btContextMenuOpener_Small_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            ToggleButton toggleButton = (ToggleButton)sender;

            if(toggleButton.IsChecked == true)
                return;

            toggleButton.IsChecked = true;

            CheckIfPreviousToggleButtonNeedsToBeUnchecked(toggleButton);

            IProfile profile = toggleButton.Tag as IProfile;
            if(profile == null)
                return;

            profilesContextMenu = GUIUtils.GetResource("contextMenuProfile", this.Resources) as ContextMenu;
            profilesContextMenu.PlacementTarget = toggleButton;
            profilesContextMenu.Placement = PlacementMode.Right;
            //add this, so the menu doesn't close when things don't go as they should.
            profilesContextMenu.StaysOpen = true;
            profilesContextMenu.IsOpen = true;

            profilesContextMenu.Closed += (a, b) => {
                toggleButton.IsChecked = false;
            };
        }

        /// <summary>
        /// On release, any mouse capture the button holds is dropped and StaysOpen is turned off,
        /// so the menu then closes normally when the user clicks elsewhere.
        /// </summary>
        void btContextMenuOpener_Small_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            ToggleButton toggleButton = (ToggleButton)sender;
            toggleButton.ReleaseMouseCapture();
            if(profilesContextMenu != null) profilesContextMenu.StaysOpen = false;
        }

        #endregion
        /// <summary>
        /// Assumes an earlier open created extendedCategoriesList. Each GroupViewModel is disposed,
        /// and entries are removed from last to first so RemoveAt never shifts an index still to be
        /// visited.
        /// </summary>
        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            if(extendedProfilesList != null)
                extendedProfilesList.Clear();

            for(int i = extendedCategoriesList.Count - 1; i >= 0; i--) {
                GroupViewModel dummy = extendedCategoriesList[i] as GroupViewModel;
                if(dummy != null)
                    dummy.Dispose();

                extendedCategoriesList.RemoveAt(i);
            }
        }
    }

    #region Converters

    /// <summary>
    /// Picks the right list's template by item type: profiles get one template and the trailing
    /// create entry another.
    /// </summary>
    public class RightSideEncodingProfileDataTemplateSelector: DataTemplateSelector {
        public DataTemplate ProfileDataTemplate { get; set; }
        public DataTemplate NewProfileDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            if(item is IProfile)
                return ProfileDataTemplate;
            else if(item is CreateNewEncodingProfile)
                return NewProfileDataTemplate;

            return null;
        }
    }

    /// <summary>
    /// Picks the style of a top-level tree item: groups get GroupStyle and the create entry gets
    /// NewProfileStyle; other items get no style.
    /// </summary>
    public class LeftSideGroupOrCreateNewProfileStyleSelector: StyleSelector {
        public Style GroupStyle { get; set; }
        public Style NewProfileStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container) {
            if(item is GroupViewModel)
                return GroupStyle;
            else if(item is CreateNewEncodingProfile)
                return NewProfileStyle;

            return null;
        }
    }

    /// <summary>
    /// Picks the template for top-level tree items, using the same split as the style selector.
    /// </summary>
    public class LeftSideGroupDataTemplateSelector: DataTemplateSelector {
        public DataTemplate GroupDataTemplate { get; set; }
        public DataTemplate NewProfileDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            if(item is GroupViewModel)
                return GroupDataTemplate;
            else if(item is CreateNewEncodingProfile)
                return NewProfileDataTemplate;

            return null;
        }
    }

    /// <summary>
    /// Supplies a group's children: its categories when it has any, otherwise its profiles, so a
    /// group shows one kind and never both. Items that are not groups, such as the create entry,
    /// get no children.
    /// </summary>
    public class LeftSideCategoriesOrProfilesProviderConverter: IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            GroupViewModel viewModel = value as GroupViewModel;
            if(viewModel == null)
                return null;
            else if(viewModel.Categories.Count > 0)
                return viewModel.Categories;
            else
                return viewModel.Profiles;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Picks the template for a group's children, which are ICategory items or profiles placed
    /// directly under a group.
    /// </summary>
    public class LeftSideCategoryOrProfileDataTemplateSelector: DataTemplateSelector {
        public DataTemplate CategoryDataTemplate { get; set; }
        public DataTemplate CustomProfileDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            if(item is ICategory)
                return CategoryDataTemplate;
            else if(item is IProfile)
                return CustomProfileDataTemplate;
            return null;
        }
    }

    #endregion

    #region Utils

    /// <summary>
    /// Marker item that stands for "create new" in both lists; DefaultProfileName is what gets
    /// passed to createNewCustomProfile from the right list.
    /// </summary>
    public class CreateNewEncodingProfile {
        public string DefaultProfileName { get; set; }
    }

    #endregion
}
