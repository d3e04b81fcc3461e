/*
 * Keeps MainItemButtonState equal to the state reported by the music logic's current child. The
 * state is read again 200 ms after the wishlist changes or the global player's CurrentPlayingItem
 * changes, and the refresh is skipped while the button is hidden.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;
using Music;
using TormeraComponents;
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MainItemButton.xaml
    /// </summary>
    public partial class MainItemButton : WPFButton, IWishlistChangedListener
    {
        public static readonly DependencyProperty MainItemButtonStateProperty = DependencyProperty.Register("MainItemButtonState", typeof(MainItemButtonStates), typeof(MainItemButton));

        public MainItemButton()
        {
            InitializeComponent();

            CurrentWishlistChangesNotifier.Instance.addWishlistChangesListener(this);

            // Ties the same delayed refresh to the player model's CurrentPlayingItem, so changing
            // tracks refreshes the button just as wishlist edits do.
            PropertyChangedHelper.IfPropertyChanged(this, GlobalPlayer.GlobalPlayerControlsDataModel.Instance, UpdateMainItemButtonStateWithDelay, "CurrentPlayingItem");
        }

        public MainItemButtonStates MainItemButtonState
        {
            get => (MainItemButtonStates)GetValue(MainItemButtonStateProperty);
            set => SetValue(MainItemButtonStateProperty, value);
        }

        public void UpdateMainItemButtonState()
        {
            // With no current child logic, the state falls back to None.
            MainItemButtonState = MusicBusinessLogic.Instance.CurrentChildBusinessLogic?.MainItemButtonState ?? MainItemButtonStates.None;
        }

        /// <summary>
        /// No sure if this really necessary after modifications in MusicBusinessLogic class - but i keep it here because fixes everything any way 
        /// </summary>
        public async void UpdateMainItemButtonStateWithDelay()
        {
            // Visibility is checked only before the delay, so a button hidden during those 200 ms
            // still updates.
            if (!IsVisible)
                return;

            // Each call waits on its own, so rapid notifications produce several reads, and the
            // last one to finish sets the state.
            await Task.Delay(200);
            UpdateMainItemButtonState();
        }


        /// <summary>
        /// All three listener callbacks ignore their arguments and run the same delayed refresh.
        /// </summary>
        void IWishlistChangedListener.onWishesAdded(IEnumerable<WishItem> addedWishes)
        {
            UpdateMainItemButtonStateWithDelay();
        }

        void IWishlistChangedListener.onWishesRemoved(IEnumerable<WishItem> removedWishes)
        {
            UpdateMainItemButtonStateWithDelay();
        }

        void IWishlistChangedListener.UpdateAfterWishlistChanged()
        {
            UpdateMainItemButtonStateWithDelay();
        }
    }
}
