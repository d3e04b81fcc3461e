/*
 * Computes the action, texts, icon and visibility of every registered plugin footer from the
 * shared plugin model's connected, disconnected, activated and all-plugin lists. Each footer is
 * tied to a tab through its ControlHolder, and UpdateStates dispatches it to the rule set for that
 * tab. It then decides whether the default-view footer yields to the selected tab's footer, and it
 * publishes the default footer's visibility as the global plugins footer flag. Footers must be
 * added with AddFooterToCarousel before UpdateStates can affect them.
 */
using TormeraComponents;
using CytaRo.Plugins.Model;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace CytaRo.Plugins.ViewModel
{
    public class MultiPluginsFootersViewModel
    {
        private CytaRo.Plugins.Model.MultiPluginsModel multiPluginsModel;

        /// <summary>
        /// Registered footers in insertion order; lookups by holder return the first match, so
        /// later duplicates for a holder are still updated but never looked up.
        /// </summary>
        private List<MultiPluginsFooterModel> footersCarousel = new List<MultiPluginsFooterModel>();

        public MultiPluginsFootersViewModel(CytaRo.Plugins.Model.MultiPluginsModel multiPluginsModel)
        {
            this.multiPluginsModel = multiPluginsModel;
        }

        public void AddFooterToCarousel(MultiPluginsFooterModel footerModel)
        {
            footersCarousel.Add(footerModel);
        }

        /// <summary>
        /// Per-footer states must be computed first, because the global step reads the default
        /// footer's freshly reset visibility and may then collapse it.
        /// </summary>
        public void UpdateStates()
        {
            foreach (MultiPluginsFooterModel footer in footersCarousel)
            {
                SetNewStates(footer);
            }

            SetGlobalFooterVisibility();
        }

        /// <summary>
        /// Runs only when a DEFAULT_VIEW footer is registered; without one, the global flag is left
        /// unchanged.
        /// </summary>
        private void SetGlobalFooterVisibility()
        {
            MultiPluginsFooterModel footerDefault = GetPluginsFooterModelByHolder(ManagedInterfaces.TormeraTabViews.DEFAULT_VIEW);

            if (footerDefault != null)
            {
                // The finally block still publishes the default footer's IsVisible if reading the
                // current tab throws; the exception then keeps propagating.
                try
                {
                    MultiPluginsFooterModel footerSelected = GetPluginsFooterModelByHolder(MainWndStatus.Instance.CurrentTabSelection);

                    // The selected tab's footer takes over only when it is visible and marked for
                    // the main view; in that case the default footer is hidden so two footers are
                    // not shown.
                    if (footerSelected != null && footerSelected.IsVisible && footerSelected.IsUsingForMainView)
                    {
                        footerDefault.FooterVisibility = Visibility.Collapsed;
                    }
                }
                finally
                {
                    //in any case
                    SetGlobalPluginsFooterVisibility(footerDefault.IsVisible);
                }
            }
        }

        private void SetGlobalPluginsFooterVisibility(bool isVisible)
        {
            // Writes to the shared plugins view model that PluginDialogsManager exposes.
            PluginDialogsManager.Instance.PluginsViewModel.IsGlobalPluginsFooterVisible = isVisible;
        }

        /// <summary>
        /// Linear scan returning the first footer for the tab, or null when none is registered.
        /// </summary>
        private MultiPluginsFooterModel GetPluginsFooterModelByHolder(ManagedInterfaces.TormeraTabViews holder)
        {
            foreach (MultiPluginsFooterModel footer in footersCarousel)
            {
                if (footer.ControlHolder == holder)
                {
                    return footer;
                }
            }

            return null;
        }

        private void SetNewStates(MultiPluginsFooterModel footer)
        {
            // MUSIC_LOAD shares rules with ONLINE_MUSIC and PLAYLIST with COMMUNITY; footers for
            // any other tab are left untouched.
            switch (footer.ControlHolder)
            {
                case ManagedInterfaces.TormeraTabViews.DEFAULT_VIEW:
                    {
                        GetNewStatesForViewDefault(footer);
                        break;
                    }
                case ManagedInterfaces.TormeraTabViews.MY_MUSIC:
                    {
                        GetNewStatesForViewMyMusic(footer);
                        break;
                    }
                case ManagedInterfaces.TormeraTabViews.MUSIC_LOAD:
                case ManagedInterfaces.TormeraTabViews.ONLINE_MUSIC:
                    {
                        GetNewStatesForViewMusicLoad(footer);
                        break;
                    }
                case ManagedInterfaces.TormeraTabViews.PLAYLIST:
                case ManagedInterfaces.TormeraTabViews.COMMUNITY:
                    {
                        GetNewStatesForViewPlaylist(footer);
                        break;
                    }
                case ManagedInterfaces.TormeraTabViews.MUSIC_WISCHES:
                    {
                        GetNewStatesForViewMusicWisches(footer);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// With at least one connected plugin the footer offers Disconnect and names them, for
        /// example "A, B"; otherwise every text is emptied and the footer is collapsed.
        /// </summary>
        private void GetNewStatesForViewDefault(MultiPluginsFooterModel footerModel)
        {
            if (multiPluginsModel.ConnectedLocalPlugins.Count > 0)
            {
                footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Disconnect;
                footerModel.StatusText = string.Format(GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_StatusText_Connected_Text"), MultiPluginsHelper.GetSummaryFromPluginsNames(multiPluginsModel.ConnectedLocalPlugins));
                footerModel.ActionText = GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_Disconnect_Text");
                footerModel.ToolTipText = string.Format(GUIUtils.GetStringResource("MultiPlugin_ToolTip_Disconnect"), MultiPluginsHelper.GetSummaryFromPluginsNames(multiPluginsModel.ConnectedLocalPlugins));
                footerModel.FooterVisibility = Visibility.Visible;
            }
            else
            {
                footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Unset;
                footerModel.StatusText = string.Empty;
                footerModel.ActionText = string.Empty;
                footerModel.ToolTipText = string.Empty;
                footerModel.FooterVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The action is picked with Connect before Disconnect before Unset, while the status and
        /// tooltip depend only on whether any plugin is connected.
        /// </summary>
        private void GetNewStatesForViewMyMusic(MultiPluginsFooterModel footerModel)
        {
            //first, need to find plugins to connect for used saved sites (connect is priority)
            List<string> pluginsToConnect = MultiPluginsHelper.GetIntersectedPluginsNames(multiPluginsModel.DisconnectedLocalPlugins.Select(p => p.GetName()).ToList(), footerModel.UsedPluginsNames);

            // Example: disconnected names {A, B} and used names {B, C} give {B}, so the action
            // text offers to connect "B".
            if (pluginsToConnect.Count > 0)
            {
                footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Connect;
                footerModel.ActionText = string.Format(GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_Connect_Text"), MultiPluginsHelper.GetSummaryFromPluginsNames(pluginsToConnect));
                // The icon is assigned only in this branch; the Disconnect and Unset branches
                // leave whatever icon the footer already had.
                footerModel.ActionIcon = GUIUtils.GetResource("ic_pathGeometry_connect_toApp") as Geometry;
                footerModel.FooterVisibility = Visibility.Visible;
            }
            else if (multiPluginsModel.ConnectedLocalPlugins.Count > 0)
            {
                footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Disconnect;
                footerModel.ActionText = GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_Disconnect_Text");
                footerModel.FooterVisibility = Visibility.Visible;
            }
            else
            {
                footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Unset;
                footerModel.ActionText = string.Empty;
                footerModel.FooterVisibility = Visibility.Collapsed;
            }

            // Set apart from the action, so a footer offering Connect can still show which plugins
            // are connected.
            if (multiPluginsModel.ConnectedLocalPlugins.Count > 0)
            {
                footerModel.StatusText = string.Format(GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_StatusText_Connected_Text"), MultiPluginsHelper.GetSummaryFromPluginsNames(multiPluginsModel.ConnectedLocalPlugins));
                footerModel.ToolTipText = string.Format(GUIUtils.GetStringResource("MultiPlugin_ToolTip_Disconnect"), MultiPluginsHelper.GetSummaryFromPluginsNames(multiPluginsModel.ConnectedLocalPlugins));
            }
            else
            {
                footerModel.StatusText = string.Empty;
                footerModel.ToolTipText = string.Empty;
            }
        }

        /// <summary>
        /// The action is always Manage here, and every branch makes the footer visible; only the
        /// texts change.
        /// </summary>
        private void GetNewStatesForViewMusicLoad(MultiPluginsFooterModel footerModel)
        {
            footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Manage;

            if (multiPluginsModel.ConnectedLocalPlugins.Count > 0)
            {
                footerModel.StatusText = string.Format(GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_StatusText_Connected_Text"), MultiPluginsHelper.GetSummaryFromPluginsNames(multiPluginsModel.ConnectedLocalPlugins));
                footerModel.ActionText = GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_ManageSources_Text");
                footerModel.ToolTipText = string.Format(GUIUtils.GetStringResource("MultiPlugin_ToolTip_Manage"), MultiPluginsHelper.GetSummaryFromPluginsNames(multiPluginsModel.ConnectedLocalPlugins));
                footerModel.FooterVisibility = Visibility.Visible;
            }
            else
            {
                // Without connected plugins, the text lists the activated plugins when there are
                // any and otherwise invites the user to connect more sources.
                if (multiPluginsModel.ActivatedLocalPlugins.Count > 0)
                {
                    footerModel.StatusText = string.Empty;
                    footerModel.ActionText = string.Format(GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_ConnectedAndMore_Text"), MultiPluginsHelper.GetSummaryFromPluginsNames(multiPluginsModel.ActivatedLocalPlugins));
                    footerModel.FooterVisibility = Visibility.Visible;
                }
                else
                {
                    footerModel.StatusText = string.Empty;
                    footerModel.ActionText = GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_ConnectMoreSources_Text");
                    footerModel.FooterVisibility = Visibility.Visible;
                }

                // The tooltip is only filled when plugins are connected.
                footerModel.ToolTipText = string.Empty;
            }
        }

        /// <summary>
        /// Offers to connect just the disconnected plugins that the footer's sources use, and
        /// collapses the footer when there are none.
        /// </summary>
        private void GetNewStatesForViewPlaylist(MultiPluginsFooterModel footerModel)
        {
            footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Connect;
            footerModel.StatusText = string.Empty;
            footerModel.ToolTipText = string.Empty;

            // Example: all names {A, B, C} and used {B, C, D} give {B, C}; with disconnected {C}
            // the second intersection gives {C}, so the text names "C".
            List<string> usedPluginsToConnect = MultiPluginsHelper.GetIntersectedPluginsNames(multiPluginsModel.AllLocalPlugins.Select(p => p.GetName()).ToList(), footerModel.UsedPluginsNames);

            List<string> pluginsToConnect = MultiPluginsHelper.GetIntersectedPluginsNames(multiPluginsModel.DisconnectedLocalPlugins.Select(p => p.GetName()).ToList(), usedPluginsToConnect);

            if (pluginsToConnect.Count > 0)
            {
                footerModel.ActionText = string.Format(GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_Connect_Text"), MultiPluginsHelper.GetSummaryFromPluginsNames(pluginsToConnect));
                footerModel.FooterVisibility = Visibility.Visible;
            }
            else
            {
                footerModel.ActionText = string.Empty;
                footerModel.FooterVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Unlike the playlist rules, the footer's used plugin names are ignored, and every
        /// disconnected plugin is offered for connection.
        /// </summary>
        private void GetNewStatesForViewMusicWisches(MultiPluginsFooterModel footerModel)
        {
            footerModel.ExpectedActionType = MultiPluginsFooterExpectedAction.Connect;
            footerModel.StatusText = string.Empty;
            footerModel.ToolTipText = string.Empty;

            List<string> pluginsToConnect = multiPluginsModel.DisconnectedLocalPlugins.Select(p => p.GetName()).ToList();

            if (pluginsToConnect.Count > 0)
            {
                footerModel.ActionText = string.Format(GUIUtils.GetStringResource("MultiPlugin_MusicAndLoad_ActionText_Connect_Text"), MultiPluginsHelper.GetSummaryFromPluginsNames(pluginsToConnect));
                footerModel.FooterVisibility = Visibility.Visible;
            }
            else
            {
                footerModel.ActionText = string.Empty;
                footerModel.FooterVisibility = Visibility.Collapsed;
            }
        }
    }
}
