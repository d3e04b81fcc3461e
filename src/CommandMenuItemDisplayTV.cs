/*
 * Reduces a menu's related items to TV programs and controls whether its show command is offered.
 * The RelatedItems setter turns a TVProgram_LivingItemDisplayData, or each entry of a
 * MultiSelectionItemDisplayData, into its attached playing item. It keeps only TVProgramItem
 * values and passes them to the base. OnShowTV navigates to the program in the TV tab. OnLoaded
 * hides that command when the program details view already shows the same program.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BelsaTra.RSControls;
using SolneTor;
using TormeraComponents;
using BelsaTra.Utils;
using GlobalPlayer;
using TVPrograms;
using ManagedInterfaces;

namespace CytaRo
{
    public class CommandMenuItemDisplayTV : CommandMenuTV
    {
        public CommandMenuItemDisplayTV()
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
                // not supported type on selection-change event in listView...
                TVProgram_LivingItemDisplayData data;
                // The first element alone decides the branch; any other leading type produces an
                // empty list.
                if ((data = value.FirstOrDefault() as TVProgram_LivingItemDisplayData) != null)
                {
                    PlayableItem item = data.AttachedTabPlayingItem;
                    if (item is TVProgramItem)
                        value = new List<object> { item };
                    else
                        value = new List<object>();
                }
                else
                {
                    MultiSelectionItemDisplayData dataMulti;
                    if ((dataMulti = value.FirstOrDefault() as MultiSelectionItemDisplayData) != null)
                    {
                        // The caller's list is refilled in place; entries that are not TV programs
                        // are skipped, so a selection without any ends up empty.
                        value.Clear();
                        foreach (ItemDisplayData id in dataMulti.ItemsList)
                        {
                            PlayableItem item = id.AttachedTabPlayingItem;
                            if (item is TVProgramItem)
                                value.Add(item);
                        }
                    }
                    else
                        value = new List<object>();
                }
                base.RelatedItems = value;
            }
        }

        protected override void OnShowTV(TVProgramItem tvItem)
        {
            MainWnd.NavigateToItemFromOtherTab(TormeraTabViews.TabTV, tvItem);
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Without business logic the command visibility stays as base.OnLoaded set it.
            if (BusinessLogic == null)
                return;
            // Programs are matched by UID, not by reference. The first related item's
            // JDataListItem is read as a ProgramListItem. If either cast fails, the
            // null-conditionals give null instead of throwing, and the command is hidden only if
            // that still equals the stored UID.
            IsShowCommandVisible = !(MainWndStatus.Instance.CurrentTabSelection == TormeraTabViews.TabTV && BusinessLogic.DataModel.IsProgramDetailsView &&
                BusinessLogic.DataModel.ProgramDetailsView_ProgramUID == ((FirstRelatedItem as TVProgramItem)?.JDataListItem as jData.broadcast.tv.ProgramListItem)?.program.programUID);
        }
    }
}
