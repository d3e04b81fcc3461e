/*
 * Finds, inside the generated visual tree of the left tab-selection items control, the parts of
 * the tab group whose type is eMixedObservation: its header text blocks and the items presenter
 * holding its tab buttons. It also maps a TormeraTabs value to that tab's container. Each lookup
 * follows a fixed layout. It takes the first StackPanel descendant and its GroupItem children,
 * then the group's StackPanel, whose first child is the header ContentPresenter and whose second
 * is the ItemsPresenter. Inside the header, the first child of its StackPanel is a DockPanel. Any
 * lookup returns false or null as soon as a piece is missing or has the wrong type.
 */
using TormeraComponents;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    internal class NavigationPaneVisualChildsExtractor : global::System.IDisposable
    {
        /// <summary>
        /// Dispose sets this to null, so all lookups must run before disposal.
        /// </summary>
        private ItemsControl icLeftTabSelectionPanel = null;

        internal NavigationPaneVisualChildsExtractor(ItemsControl icLeftTabSelectionPanel)
        {
            this.icLeftTabSelectionPanel = icLeftTabSelectionPanel;
        }

        /// <summary>
        /// Walks ItemsSource as an ICollectionView whose items are TabData and returns the
        /// container of the first tab with the requested type. It returns null when no tab matches,
        /// or when the container has not been generated or is not a ContentPresenter.
        /// </summary>
        internal ContentPresenter GetTabButton(TormeraTabs eTabSelection)
        {
            var oic = icLeftTabSelectionPanel.ItemsSource as System.ComponentModel.ICollectionView;
            foreach (TabData tabData in oic)
            {
                if (tabData.TormeraTabType == eTabSelection)
                {
                    ContentPresenter result = icLeftTabSelectionPanel.ItemContainerGenerator.ContainerFromItem(tabData) as ContentPresenter;
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// The second-device text is the third child (index 2) of the header DockPanel. For
        /// example, children [TextBlock, Button, TextBlock] yield the last one. If the tab area is
        /// then missing, the method returns false with secondDeviceText already overwritten.
        /// </summary>
        internal bool GetVisualsForMO_LocalCase(ref TextBlock secondDeviceText, ref ItemsPresenter moTabSelectorsArea)
        {
            GroupItem moGroupItem = GetMoGroupItem(icLeftTabSelectionPanel);
            if (moGroupItem == null)
                return false;

            DockPanel upperPartOfMOGroupHeader = GetUpperPartOfMOGroupHeader(moGroupItem);
            if (
                (upperPartOfMOGroupHeader == null) || 
                (upperPartOfMOGroupHeader.Children.Count < 3)
            )
            {
                return false;
            }
            if (!(upperPartOfMOGroupHeader.Children[2] is TextBlock))
                return false;

            secondDeviceText = upperPartOfMOGroupHeader.Children[2] as TextBlock;
            moTabSelectorsArea = GetTabButtonsArea(moGroupItem);
            if (moTabSelectorsArea == null)
                return false;

            return true;
        }

        /// <summary>
        /// Same as the local case, except the text comes from the header DockPanel's first child
        /// (index 0) instead of its third.
        /// </summary>
        internal bool GetVisualsForMO_SecondDeviceCase(ref TextBlock moGroupText, ref ItemsPresenter moTabSelectorsArea)
        {
            GroupItem moGroupItem = GetMoGroupItem(icLeftTabSelectionPanel);
            if (moGroupItem == null)
                return false;

            bool bRes = Get_MOGroupText(moGroupItem, ref moGroupText);
            if (!bRes)
                return false;

            moTabSelectorsArea = GetTabButtonsArea(moGroupItem);
            if (moTabSelectorsArea == null)
                return false;
            return true;
        }
        /// <summary>
        /// Fills both texts: index 0 through Get_MOGroupText, then index 2 and the tab area through
        /// GetVisualsForMO_LocalCase, which locates the group again. Outputs written before a later
        /// failure stay assigned.
        /// </summary>
        internal bool GetVisualsForMO_MixedCase(ref TextBlock moGroupText, ref TextBlock secondDeviceText, ref ItemsPresenter moTabSelectorsArea)
        {
            GroupItem moGroupItem = GetMoGroupItem(icLeftTabSelectionPanel);
            bool bRes = false;
            if (moGroupItem == null)
                return false;

            bRes = Get_MOGroupText(moGroupItem, ref moGroupText);
            if (!bRes)
                return false;

            bRes = GetVisualsForMO_LocalCase(ref secondDeviceText, ref moTabSelectorsArea);
            if (!bRes)
                return false;
            return true;
        }

        /// <summary>
        /// Only the first StackPanel descendant is searched, and each of its children is cast to
        /// GroupItem. The search stops with null at the first child that does not map to a
        /// CollectionViewGroup, rather than skipping that child.
        /// </summary>
        private GroupItem GetMoGroupItem(ItemsControl itemsControl)
        {
            StackPanel mainStackPanel = GUIUtils.FindVisualDescendantByType<StackPanel>(itemsControl);
            if (mainStackPanel == null)
            {
                return null;
            }
            foreach (GroupItem gi in mainStackPanel.Children)
            {
                System.Windows.Data.CollectionViewGroup cvg = itemsControl.ItemContainerGenerator.ItemFromContainer(gi) as System.Windows.Data.CollectionViewGroup;
                if (cvg == null)
                {
                    return null;
                }
                GroupTab gt = cvg.Name as GroupTab;
                if ((gt != null) && (gt.GroupType == TabButtonGroupType.eMixedObservation))
                {
                    return gi;
                }
            }
            return null;
        }

        private bool Get_MOGroupText(GroupItem moGroupItem, ref TextBlock moGroupText )
        {
            DockPanel upperPartOfMOGroupHeader = GetUpperPartOfMOGroupHeader(moGroupItem);
            if (
              (upperPartOfMOGroupHeader == null) ||
              (upperPartOfMOGroupHeader.Children.Count < 1)
            )
            {
                return false;
            }
            // Because of the 'as' cast, a first child that is not a TextBlock sets the caller's
            // variable to null before false is returned.
            moGroupText = (upperPartOfMOGroupHeader.Children[0] as TextBlock);
            if (moGroupText == null)
            {
                return false;
            }
            return true;
        }

        private DockPanel GetUpperPartOfMOGroupHeader(GroupItem moGroupItem)
        {
            if (moGroupItem == null)
                return null;

            StackPanel headerStackPanel = GetStackPanelFromMOGroupHeader(moGroupItem);
            if (
              (headerStackPanel == null) ||
              (headerStackPanel.Children.Count < 1)
            )
            {
                return null;
            }
            return headerStackPanel.Children[0] as DockPanel;
        }

        /// <summary>
        /// The header StackPanel is reached in two steps: the group's first StackPanel, then its
        /// first child as a ContentPresenter, then the first StackPanel inside that presenter.
        /// </summary>
        private StackPanel GetStackPanelFromMOGroupHeader(GroupItem moGroupItem)
        {
            StackPanel mainStackPanel = GUIUtils.FindVisualDescendantByType<StackPanel>(moGroupItem);
            if (
              (mainStackPanel == null) ||
              (mainStackPanel.Children.Count < 1)
              )
            {
                return null;
            }
            ContentPresenter groupHeader = (mainStackPanel.Children[0] as ContentPresenter);
            if (groupHeader == null)
            {
                return null;
            }
            return GUIUtils.FindVisualDescendantByType<StackPanel>(groupHeader);
        }

        private ItemsPresenter GetTabButtonsArea(GroupItem groupItem)
        {
            if (groupItem == null)
                return null;

            StackPanel mainStackPanel = GUIUtils.FindVisualDescendantByType<StackPanel>(groupItem);
            if (
              (mainStackPanel == null) ||
              (mainStackPanel.Children.Count < 2)
              )
            {
                return null;
            }
            // The tab buttons sit at index 1, right after the header ContentPresenter at index 0.
            return mainStackPanel.Children[1] as ItemsPresenter;
        }

        /// <summary>
        /// Only the reference to the items control is dropped; no visuals are changed.
        /// </summary>
        public void Dispose()
        {
            this.icLeftTabSelectionPanel = null;
        }
    }
}
