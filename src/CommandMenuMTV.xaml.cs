/*
 * Command menu for television channels whose click handlers pass the clicked item's
 * TelevisionChannel entries to the business logic, which adds them to or removes them from
 * favorites. BusinessLogic must be assigned before any click.
 */
using System.Collections.Generic;
using System.Linq;

using BelsaTra.RSControls.CommandMenuFramework;

using MusicTelevision;

namespace CytaRo
{
    public partial class CommandMenuMTV : CommandMenu
    {
        MusicTelevisionBusinessLogic businessLogic;
        public PlayListForListBoxImpl PlayList { get { return playList; } set { playList = value;  } }
        public MusicTelevisionBusinessLogic BusinessLogic { get { return businessLogic; } set { businessLogic = value; } }

        public CommandMenuMTV()
        {
            InitializeComponent();
        }

        private PlayListForListBoxImpl playList;

        private void AddToFavoriteCommandMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            businessLogic.AddFavs(GetItems(sender));
        }
        private void RemoveFromFavoriteCommandMenuItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            businessLogic.RemoveFavs(GetItems(sender));
        }

        /// <summary>
        /// Returns null when the first related item is not a TelevisionChannel; sender must be a
        /// CommandMenuItem.
        /// </summary>
        public static TelevisionChannel GetItem(object sender)
        {
            return (sender as CommandMenuItem).FirstRelatedItem as TelevisionChannel;
        }

        /// <summary>
        /// OfType drops nulls and items of other types, so a mixed selection passes only its
        /// channels.
        /// </summary>
        static IEnumerable<TelevisionChannel> GetItems(object sender)
        {
            return (sender as CommandMenuItem).RelatedItems.OfType<TelevisionChannel>();
        }
        
    }
}
