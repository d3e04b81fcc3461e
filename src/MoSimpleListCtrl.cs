/*
 * Ties a list box to one view of the business logic. init stores the view type, business logic and
 * view model, and sets the view model as DataContext. It then registers the control as a rich list
 * when it is a MoRichListCtrl and as a simple list otherwise, creates a playlist adapter for some
 * view types, and hands the adapter and the logic to the overlay command menu created in the
 * constructor. Afterwards, selection changes, keyboard focus, Enter and double-click are forwarded
 * to the adapter and the business logic. init must run before the control gets keyboard focus,
 * because onGotFocus calls into businessLogic directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls.CommandMenuFramework;

using MOP;
using GlobalPlayer;


namespace CytaRo
{
    public class MoSimpleListCtrl : MoListBox, IMoViewGui, IMoView 
    {
        protected MoView viewType;
        protected IMoTabBusinessLogic businessLogic;

        protected UVListViewModel viewModel;
        protected PlayListForListBoxImpl playListImpl;

        #region ctor
        /// <summary>
        /// The overlay menu created here is cast back to CommandMenuMop in init and configured
        /// there; the Loaded and Unloaded handlers attach and detach selection tracking.
        /// </summary>
        public MoSimpleListCtrl()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);

            
            OverlayHelper.SetOverlayCommandMenu(this, new CommandMenuMop());
            OverlayHelper.SetHorizontalAlignment(this, HorizontalAlignment.Right);

            MoreButtonHelper.SetPropertiesSelector(this, new RichListMoreButtonPropertiesSelector());
        }
        #endregion

        
        
      
        /// <summary>
        /// Containers are MoListBoxItem, the type that OnMoMouseDoubleClick receives.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MoListBoxItem();
        }



        #region interface implementation IMoView
        //--------------------------------------------------------------------
        public virtual void init(MoView  viewType, IMoTabBusinessLogic businessLogic, UVListViewModel viewModel)
        {
            #region verbose
            using (new ScopedTraceNET("MoSimpleListCtrl.init"))
            #endregion
            {

                this.viewType = viewType;
                this.businessLogic = businessLogic;
                this.viewModel = viewModel;

                base.DataContext = viewModel;

                // The is-test also holds for any subclass of MoRichListCtrl, and it picks both the
                // display type and the log label.
                bool isTormeraCtrl = this is MoRichListCtrl;
                ViewDisplayType displayType = isTormeraCtrl ? ViewDisplayType.RichList : ViewDisplayType.SimpleList;

                businessLogic.setViewGui(viewType, this, displayType);

                MoViewBehaviour.registerView(this, viewType, businessLogic, this, true, EActionFrom.EFromUser);

                // Example: a simple list for MoView.MoMyMusic gets the label "MO SIMPLE LIST
                // MoMyMusic", which is passed to the playlist adapter.
                string LogString = isTormeraCtrl ? "MO RICH LIST" : "MO SIMPLE LIST";
                LogString += " " + viewType.ToString();


                // init play list connection
                switch (viewType)
                {
                    // The first group of views gets an adapter with a secondary playlist, and the
                    // second group gets a plain adapter with auto-play-next and shuffle enabled.
                    // Both turn off keyboard focus handling and multi-selection display data.
                    // Other view types create no adapter, so playListImpl keeps its earlier value,
                    // null on a first call, and the playlist wiring below is skipped.
                    case MoView.MoMyMusic:
                    case MoView.MoSeedsLink:
                    case MoView.MoSettings:
                    case MoView.MoStatus:
                    case MoView.MoMp:

                        playListImpl = new PlayListForListBoxWithSecondaryPlayListImpl(LogString, this, businessLogic);

                        playListImpl.dontHandleKeyboardFocus = true;
                        playListImpl.dontUseMultiSelectionItemDisplayData = true;
                        break;

                    case MoView.MoMusicStore:
                    case MoView.MoMusicStoreSales:
                    case MoView.MoMusicStoreNews:
                        playListImpl = new PlayListForListBoxImpl(LogString, "MultiSelectionItemDisplayData_Summary_MOP", this, businessLogic);
                        playListImpl.HasAutoPlayNextFeature = true;
                        playListImpl.CanShuffle = true;
                        playListImpl.dontHandleKeyboardFocus = true;
                        playListImpl.dontUseMultiSelectionItemDisplayData = true;
                        break;

                }


                // set the new logic for the OverlayCommandMenu
                CommandMenuMop cmd = OverlayHelper.GetOverlayCommandMenu(this) as CommandMenuMop;
                // Relies on the constructor having installed a CommandMenuMop; the menu then acts
                // for this view's business logic and view type.
                cmd.BusinessLogic = businessLogic;
                cmd.ViewType = viewType;
               



              

                if (playListImpl != null)
                {
                    // Registers the adapter with the global player for this view and display type,
                    // and lets the menu act on the same playlist.
                    businessLogic.setGlobalPlayerPlayList(viewType, displayType, playListImpl);

                    cmd.PlayList = playListImpl;
                }
                

            }
        }


        //--------------------------------------------------------------------
        protected void OnLoaded(object sender, RoutedEventArgs e)
        {
            // required for dynamic update when switching tabs
            BelsaTra.RSControls.ListBoxHelper.attachFirstVisibleIndexBehaviour(this);
            // to make it work for rich view
            BelsaTra.RSControls.ListBoxHelper.AddUpdatingSelectionChangedHandler(this, new RoutedEventHandler(OnUpdatingSelectionChangedHandler));
        }

        //--------------------------------------------------------------------
        protected void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Undoes the registration made in OnLoaded.
            BelsaTra.RSControls.ListBoxHelper.RemoveUpdatingSelectionChangedHandler(this, new RoutedEventHandler(OnUpdatingSelectionChangedHandler));
        }
        //--------------------------------------------------------------------
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            OnSelectionChanged();
        }
        //--------------------------------------------------------------------
        private void OnUpdatingSelectionChangedHandler(object sender, RoutedEventArgs e)
        {
            OnSelectionChanged();
        }
        //------------------------------------------------------------------------
        private void OnSelectionChanged()
        {
            // Shared by the override and the updating-selection handler. It does nothing before
            // init, while businessLogic is null, or while ListBoxHelper reports the selection as
            // being updated. Otherwise it syncs the adapter's selection and current object before
            // telling the business logic.
            if (businessLogic == null) return;
            if (BelsaTra.RSControls.ListBoxHelper.GetUpdatingSelection(this)) return;

            if (playListImpl != null)
            {
                playListImpl.onSelectionChanged(true);
                playListImpl.SetCurrentMOPObject();
            }

            businessLogic.onViewSelectedItemChanged(viewType);
        }

        //--------------------------------------------------------------------
        public void OnItemDuplicatesButtonClicked(object sender, RoutedEventArgs e)
        {
        }

        //--------------------------------------------------------------------
        #region touch implementation
        public void onGotFocus()
        {
            #region verbose
            using (new ScopedTraceNET("MoSimpleListCtrl.onGotFocus"))
            #endregion
            {
                // Reapplies the adapter's stored selection and current object, then reports the
                // focus to the business logic.
                if (playListImpl != null)
                {
                    playListImpl.applyCurrentSelection();
                    playListImpl.SetCurrentMOPObject();
                }
                businessLogic.onViewGotFocus(viewType);
            }
        }
        #endregion
        //--------------------------------------------------------------------
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Runs whenever keyboard focus lands on this control or, because the event bubbles, on
            // an element inside it such as an item.
            onGotFocus();
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Reacts on the Enter key
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // reset flag for clicked on all item
            MoTabHolder.ClickedOnAllItem = false;

            // Every key first clears MoTabHolder.ClickedOnAllItem. Enter toggles play and stop for
            // the current selection and is not passed on; every other key goes to the base class.
            if (e.Key == Key.Return)
            {
                if (playListImpl != null)
                    playListImpl.togglePlayStopCurrentSelection();
            }
            else
                base.OnKeyDown(e);
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// handles MouseClick on item
        /// </summary>
        /// <param name="sender"></param>
        public override void OnMoMouseDoubleClick(MoListBoxItem sender)
        {
            // A double-click on an item acts like Enter.
            if (playListImpl != null)
                playListImpl.togglePlayStopCurrentSelection();
        }

        //--------------------------------------------------------------------
        #region IMoViewGui interface implementation
        void IMoViewGui.redraw()
        {
            // Refreshes both item lists of the view model.
            viewModel.Items.update();
            viewModel.RichItems.update();
        }
        //--------------------------------------------------------------------
        protected void setFocusToMe()
        {
            base.Focus();
        }

        void IMoViewGui.setFocus()
        {
            // Dispatcher.CurrentDispatcher belongs to the calling thread, so this must be called
            // on the UI thread. Background priority defers the focus call until pending
            // higher-priority work such as layout is done.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(setFocusToMe));
        }

        void IMoViewGui.itemsChanged()
        {
        }


        void IMoViewGui.scrollToTop()
        {
            // It is special for Simplelists
            ListBoxExtension.SetFirstVisibleIndex(this, 0);
        }
        #endregion

        public virtual UVItemListViewModel getItems()
        {
            return viewModel.Items;
        }
        public UVItemViewModel getSelectedItem()
        {
            // Returns the first selected item, or null when nothing is selected; the cast assumes
            // selected items are UVItemViewModel.
            return viewModel.SelectedItems.Count > 0 ? (UVItemViewModel)viewModel.SelectedItems[0] : null;
        }
        public void setSelectedItem(UVItemViewModel item)
        {
            // Replaces the selection with the single item, then scrolls so that its index in
            // getItems becomes the first visible one.
            viewModel.SelectedItems.Clear();
            viewModel.SelectedItems.Add(item);

            ListBoxExtension.SetFirstVisibleIndex(this, getItems().IndexOf(item));
        }

        //========================================================================
        public UVItemViewModel getUVItemViewModel(RoutedEventArgs e)
        {
            // Resolves the list box item behind the event, then its view model, through the base
            // class helpers.
            ListBoxItem listBoxItem = getListBoxItem(e);
            return getUVItemViewModel(listBoxItem);
        }
        public FrameworkElement getAdornedElement(RoutedEventArgs e)
        {
            return getAdornedElement(viewType, e);
        }
        #endregion


    }
}
