/*
 * Cover list box used as a library view. init registers it with the business logic as the main GUI
 * for its view type and hooks up view behaviour; for plain and details cover views it also builds
 * a playlist helper that the overlay menu and the global player share. Selection, focus, Enter and
 * double-click go to that helper when it exists, and the change is then reported to the business
 * logic for the view type. The IMoViewGui members let the business logic redraw, focus and scroll
 * the list; init must run before focus arrives, since onGotFocus uses businessLogic without a null
 * check.
 */
using GlobalPlayer;
using ManagedInterfaces;
using MOP;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.BaseServices;
using DebugUtils = BelsaTra.BaseServices.DebugUtils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CytaRo
{
    class MoCoverListCtrl : MoListBox, IMoViewGui, IMoView
    {
        protected MoView viewType;
        protected IMoTabBusinessLogic businessLogic;
        protected UVListViewModel viewModel;
        private PlayListForListBoxImpl playListImpl;

        /// <summary>
        /// The overlay menu is created here but receives its business logic, view type and playlist
        /// only in init.
        /// </summary>
        public MoCoverListCtrl()
        {
            OverlayHelper.SetOverlayCommandMenu(this, new CommandMenuMop());
            OverlayHelper.SetHorizontalAlignment(this, HorizontalAlignment.Right);
            MoreButtonHelper.SetVerticalAlignment(this, VerticalAlignment.Bottom);
        }

        public void init(MoView viewType, IMoTabBusinessLogic businessLogic, UVListViewModel viewModel)
        {
            this.viewType = viewType;
            this.businessLogic = businessLogic;
            this.viewModel = viewModel;

            businessLogic.setViewGui(viewType, this, ViewDisplayType.Main);
            MoViewBehaviour.registerView(this, viewType, businessLogic, this, true, EActionFrom.MajorLibrary);

			// Plain cover views get a playlist with a secondary playlist; details views get one
			// with a summary display key, auto-play-next and shuffle; any other view gets none, so
			// Enter and double-click then do nothing.
			switch(viewType)
			{
				case MoView.View_Artists:
				case MoView.View_Albums:
				case MoView.View_Samples:
                case MoView.View_Movies:
                    playListImpl = new PlayListForListBoxWithSecondaryPlayListImpl("MO COVER LIST"+viewType.ToString(), this, businessLogic);
                    playListImpl.dontHandleKeyboardFocus = true;
                    playListImpl.dontUseMultiSelectionItemDisplayData = true;
                    break;

                case MoView.View_ArtistsDetails:
                case MoView.View_AlbumsDetails:
                case MoView.View_MoviesDetails:
                    playListImpl = new PlayListForListBoxImpl("MO COVERT LIST " + viewType.ToString(), "MultiSelectionItemDisplayData_Summary_MOP", this, businessLogic);
                    playListImpl.HasAutoPlayNextFeature = true;
                    playListImpl.CanShuffle = true;
                    playListImpl.dontHandleKeyboardFocus = true;
                    playListImpl.dontUseMultiSelectionItemDisplayData = true;
                    break;

                
                default:
                    playListImpl = null;
                    break;
			}

            // The cast relies on the CommandMenuMop set in the constructor; the playlist is handed
            // to the menu and the global player only when one was built.
            var menu = OverlayHelper.GetOverlayCommandMenu(this) as CommandMenuMop;
            menu.BusinessLogic = businessLogic;
            menu.ViewType = viewType;
            if (playListImpl != null)
            {
                menu.PlayList = playListImpl;
                businessLogic.setGlobalPlayerPlayList(viewType, ViewDisplayType.Main, playListImpl);
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            using (new DebugUtils.ScopedTraceNET("MoCoverListCtrl.OnSelectionChanged"))
            {
                base.OnSelectionChanged(e);

                // Selection changes before init reach only the base handler.
                if (businessLogic != null)
                {
                    if (playListImpl != null)
                    {
                        playListImpl.onSelectionChanged(true);
                        playListImpl.SetCurrentMOPObject();
                    }
                    businessLogic.onViewSelectedItemChanged(viewType);
                }
            }
        }

        public void onGotFocus()
        {
            if (playListImpl != null)
            {
                playListImpl.applyCurrentSelection();
                playListImpl.SetCurrentMOPObject();
            }

            businessLogic.onViewGotFocus(viewType);
        }

        /// <summary>
        /// The base handler is not called; every arrival of keyboard focus runs onGotFocus.
        /// </summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            onGotFocus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return is consumed here even without a playlist, so the base handler never sees it.
            if (e.Key == Key.Return)
            {
                if (playListImpl != null)
                    playListImpl.togglePlayStopCurrentSelection();
            }
            else
                base.OnKeyDown(e);
        }

        public override void OnMoMouseDoubleClick(MoListBoxItem sender)
        {
            if (playListImpl != null)
                playListImpl.togglePlayStopCurrentSelection();
        }
        
        void IMoViewGui.redraw()
        {
            getItems().update();
        }

        protected void setFocusToMe()
        {
            base.Focus();
        }

        void IMoViewGui.setFocus()
        {
            // Focus is queued at Background priority on the current thread's dispatcher, so it is
            // applied after the caller returns rather than immediately.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(setFocusToMe));
        }

        void IMoViewGui.itemsChanged()
        {
        }

        void IMoViewGui.scrollToTop()
        {
            ListBoxExtension.SetFirstVisibleIndex(this, 0);
        }

        public UVItemListViewModel getItems()
        {
            return viewModel.ImageItems;
        }

        public UVItemViewModel getSelectedItem()
        {
            // Returns the first selected entry, or null when the selection is empty; a first entry
            // that is not a UVItemViewModel makes the cast throw.
            return (viewModel.SelectedItems.Count > 0) ? (UVItemViewModel)viewModel.SelectedItems[0] : null;
        }

        /// <summary>
        /// Replaces the selection with this single item and scrolls it to be the first visible row;
        /// an item not in ImageItems yields an IndexOf of -1.
        /// </summary>
        public void setSelectedItem(UVItemViewModel item)
        {
            viewModel.SelectedItems.Clear();
            viewModel.SelectedItems.Add(item);
            ListBoxExtension.SetFirstVisibleIndex(this, getItems().IndexOf(item));
        }

        public UVItemViewModel getUVItemViewModel(RoutedEventArgs e)
        {            
            ListBoxItem item = getListBoxItem(e);
            return getUVItemViewModel(item);
        }

        public FrameworkElement getAdornedElement(RoutedEventArgs e)
        {
            return getAdornedElement(viewType, e);
        }
    }
}
