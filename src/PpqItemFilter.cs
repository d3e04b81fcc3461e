/*
 * Lets a command menu entry apply only to PPQ items whose underlying item currently allows the
 * configured Action.
 */
using TormeraComponents;
using SolneTor;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
    public class PpqItemFilter : ItemFilter<PPQGuiItem>
    {
        public ManagedSolneTortate.Action Action { get; set; }

        protected override bool PassItem(PPQGuiItem item)
        {
            return item.TormeraItem.isActionAllowed(Action);
        }
    }
}
