/*
 * Code-behind for a single radio station header and its command menu. The header's buttons play,
 * stop and record the station read from its RTListDataContext, passing the work to the menu's play
 * list, the playing-item data model and the shared RT business logic. The menu class follows
 * whichever RTListServerItem is its data context, refreshing its related items when that item's
 * data changes or its submenu opens.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.Utils;
using BelsaTra.RSControls;
using GlobalPlayer;
using SolneTor;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
    public partial class RadioSingleStation_Header : Grid
    {
        public RadioSingleStation_Header()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            BrowsingHelper.openUrl(e.Uri.AbsoluteUri);   
        }

        private void buttonPlay_Click(object sender, RoutedEventArgs e)
        {
            //if its the playing item just continue
            if (((PlayableItem)CurrentItem).isSamePlayableItem(
                    PlayingItem_DataModel.CurrentPlayingItem))
                commandMenu.PlayList.playPlayableItem((PlayableItem)CurrentItem, false);
            //else stop current playing item and start this one
            else
            {
                // Stops playback without changing the current playing item, then shows this
                // station as the new display item through the menu's play list.
                PlayingItem_DataModel.stopCurrentItem_dontchangecurrentplayingitem();
                ItemDisplayAndPlayerBusinessLogic.setNewItemDisplay(((PlayableItem)CurrentItem).getDisplayItem() as TormeraComponents.LivingItemDisplayData, commandMenu.PlayList, true);
            }
        }

        private void buttonStop_Click(object sender, RoutedEventArgs e)
        {
            PlayingItem_DataModel.stopCurrentPlayingItem();
        }

        /// <summary>
        /// Requires DataContext to be an RTListDataContext; with any other context the cast yields
        /// null and the property access throws.
        /// </summary>
        private TormeraComponents.AutoRipContext.RTListServerItem CurrentItem => (DataContext as RTListDataContext).CurrentSingleStation.MainStation;


        private void buttonStartRecord_Click(object sender, RoutedEventArgs e)
        {
            // The ripping API takes a list, so the single station is wrapped in one; stopping
            // identifies the station by its stream UID instead.
            Models.RTBusinessLogicInstance.StartRTListItemRipping(new List<TormeraComponents.AutoRipContext.RTListServerItem>() { CurrentItem });

        }

        private void buttonStopRecord_Click(object sender, RoutedEventArgs e)
        {
            Models.RTBusinessLogicInstance.UserStopRTItemRipping(new List<string> { CurrentItem.StreamItem.StreamUID });
        }        
    }

    public class CommandMenuAdvancedOperations_SingleStationHeader : TabAutorip.CommandMenuAdvancedOperations
    {
        private TormeraComponents.AutoRipContext.RTListServerItem currentItem = null;

        public CommandMenuAdvancedOperations_SingleStationHeader()
        {
            // A play list over a new, unattached ListBox gives this menu its own single-station
            // play list, separate from any list shown on screen.
            PlayList = new PlayListForListBoxImpl("RadioSingleStation_Header", string.Empty, new ListBox());
            PlayList.IsTormeraServerList = true;
            PlayList.IS_SINGLE_STATION_PLAYLIST = true;

            // BusinessLogic is assigned from the shared instance only once the menu has loaded.
            Loaded += (s, e) => { BusinessLogic = Models.RTBusinessLogicInstance; };

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A data context that is not an RTListServerItem leaves the previous subscription and
            // related items in place.
            if (e.NewValue is TormeraComponents.AutoRipContext.RTListServerItem item)
            {
                // Moving the handler off the previous item keeps the menu following only its
                // current item.
                if(currentItem != null)
                    currentItem.OnItemDataChanged -= OnItemDataChanged;

                currentItem = item; 
                currentItem.OnItemDataChanged += OnItemDataChanged;

                SetRelatedItems(new List<TormeraComponents.AutoRipContext.RTListServerItem> { item });
            }
        }

        private void OnItemDataChanged()
        {
            if (this.DataContext is TormeraComponents.AutoRipContext.RTListServerItem item)
            {
                SetRelatedItems(new List<TormeraComponents.AutoRipContext.RTListServerItem> { item });
            }
        }

        protected override void OnSubmenuOpened(RoutedEventArgs e)
        {
            if (DataContext is TormeraComponents.AutoRipContext.RTListServerItem item)
            {
            // Recomputed from the current data context on each opening, before the base class
            // opens the submenu.
            SetRelatedItems(new List<TormeraComponents.AutoRipContext.RTListServerItem> { item }); 
            }
            base.OnSubmenuOpened(e);       
         }

    }

}
