/*
 * Reduces a menu's related items to radio stations and opens a chosen station in the radio tab.
 * The RelatedItems setter turns a single Radio_LivingItemDisplayData, or each entry of a
 * MultiSelectionItemDisplayData, into its attached playing item. It keeps only RTListServerItem
 * values, and any other first element yields an empty list before the base setter runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BelsaTra.RSControls;
using SolneTor;
using TormeraComponents;
using BelsaTra.Utils;
using GlobalPlayer;
using TormeraComponents.AutoRipContext;
using CytaRo.TabAutorip;
using ManagedInterfaces;

namespace CytaRo
{
    public class CommandMenuItemDisplayRadio : CommandMenuAdvancedOperations
    {
        public CommandMenuItemDisplayRadio()
        {
            ItemType = null;
        }

        public override List<object> RelatedItems
        {
            get
            {
                return base.RelatedItems;
            }
            set
            {
                Radio_LivingItemDisplayData data;
                // Only the first element selects the branch; a list that starts with another type
                // is replaced by an empty list.
                if ((data = value.FirstOrDefault() as Radio_LivingItemDisplayData) != null)
                {
                    PlayableItem item = data.AttachedTabPlayingItem;
                    if (item is RTListServerItem)
                        value = new List<object> { item };
                    else
                        value = new List<object>();
                }
                else
                {
                    MultiSelectionItemDisplayData dataMulti;
                    if ((dataMulti = value.FirstOrDefault() as MultiSelectionItemDisplayData) != null)
                    {
                        // The passed-in list is cleared and refilled in place, so the caller's
                        // list object holds the filtered stations afterward.
                        value.Clear();
                        foreach (ItemDisplayData id in dataMulti.ItemsList)
                        {
                            PlayableItem item = id.AttachedTabPlayingItem;
                            if (item is RTListServerItem)
                                value.Add(item);
                        }
                    }
                    else
                        value = new List<object>();
                }
                base.RelatedItems = value;
            }
        }

        protected override void OnShowStation(RTListServerItem item)
        {
            // Navigation is given the station's StreamItem, not the RTListServerItem itself.
            MainWnd.NavigateToItemFromOtherTab(TormeraTabViews.TabRadio, item.StreamItem);
        }
    }
}
