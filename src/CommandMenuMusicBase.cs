/*
 * Keeps two views of the menu's related items: the list as assigned and the list returned by the
 * virtual ReplaceRelatedItems hook, which subclasses override to substitute other items.
 * Initialize stores the business logic and playlist and points each ICommandMenuHost in the
 * resources at this menu.
 */
using System.Collections.Generic;
using System.Linq;

using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using BelsaTra;

using Wishlist;

namespace CytaRo
{
    public class CommandMenuMusicBase : CommandMenu
    {

        List<object> originalRelatedItems = new List<object>();
        public List<object> OriginalRelatedItems { get { return originalRelatedItems; } }

        public override List<object> RelatedItems
        {
            get
            {
                return base.RelatedItems;
            }
            set
            {
                // The assigned list stays readable through OriginalRelatedItems while the base
                // gets the replaced one, and the notification follows both updates.
                originalRelatedItems = value;
                base.RelatedItems = ReplaceRelatedItems(value);
                OnPropertyChanged("OriginalRelatedItems");
            }
        }

        public PlayListForListBoxImpl PlayList { get; private set; }
        public WishesAndSearchBusinessLogicBase BusinessLogic { get; private set; }

        public virtual void Initialize(WishesAndSearchBusinessLogicBase businessLogic, PlayListForListBoxImpl playList)
        {
            BusinessLogic = businessLogic;
            PlayList = playList;

            foreach (ICommandMenuHost host in Resources.Values.OfType<ICommandMenuHost>()) host.CommandMenu = this;

            OnPropertyChanged(@"BusinessLogic");
        }

        protected virtual List<object> ReplaceRelatedItems(List<object> originalRelatedItems) { return originalRelatedItems; }

    }

}
