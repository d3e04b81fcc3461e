/*
 * Abstract play list base that ties selection and keyboard-focus events to the shared item display
 * and player logic. On a selection change, the selected item goes to the display only when this
 * list is the current display list, and the next/previous button state is then refreshed. On
 * keyboard focus, applyCurrentSelection is queued on the dispatcher unless dontHandleKeyboardFocus
 * is set. An attached PlayList property lets an items control carry its play list instance, and
 * play/stop toggling acts on the selected item or on a given one.
 */
using TormeraComponents;
using SolneTor;
using ManagedInterfaces;
using System.Windows.Input;
using System.Windows.Threading;

namespace CytaRo
{
    public abstract class CommonPlayListImpl : GlobalPlayer.PlayList
    {
        protected static int focusAndSelectionCounter = 0;
        protected string internalName4Logging;
        /// <summary>
        /// When true, gotKeyboardFocus does nothing, so gaining focus alone does not push the
        /// selection to the item display.
        /// </summary>
        public bool dontHandleKeyboardFocus = false;

        protected CommonPlayListImpl(string name) : base()
        {
            internalName4Logging = name;
        }

        /// <summary>The play list that drives an items control (attached property).</summary>
        public static readonly System.Windows.DependencyProperty PlayListProperty =
            System.Windows.DependencyProperty.RegisterAttached("PlayList", typeof(CommonPlayListImpl), typeof(CommonPlayListImpl));

        public static void SetPlayList(System.Windows.DependencyObject element, CommonPlayListImpl value) => element.SetValue(PlayListProperty, value);

        public static CommonPlayListImpl GetPlayList(System.Windows.DependencyObject element) => (CommonPlayListImpl)element.GetValue(PlayListProperty);

        /// <summary>
        /// Writes the selection to the static CurrentMOPObject only while this list is the current
        /// display list; otherwise the static value is left as it was.
        /// </summary>
        public void SetCurrentMOPObject()
        {
            if (ItemDisplayAndPlayerBusinessLogic.isCurrentDisplayList(this))
            {
                ItemDisplayData selection = this.getSelectedObject();
                ItemDisplayData.CurrentMOPObject = selection;
            }
        }

        protected void WriteTrace_NewSelection(ItemDisplayData newSelection, bool gotFocusORselectionChanged)
        {
        }

        protected void gotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!dontHandleKeyboardFocus)
            {
                // The selection is queued at Input priority rather than applied inside the focus
                // event handler, so it is read only when the dispatcher reaches that operation.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Input, new System.Action(applyCurrentSelection));
            }
        }

        /// <summary>
        /// Unlike onSelectionChanged, this applies the selection without the current-display-list
        /// check and does not refresh the next/previous buttons.
        /// </summary>
        public void applyCurrentSelection()
        {
            ItemDisplayData selection = this.getSelectedObject();
            WriteTrace_NewSelection(selection, true);
            base.applyNewSelectionToItemDisplay(selection);
        }

        public virtual void onSelectionChanged()
        {
            ItemDisplayData selection = this.getSelectedObject();
            WriteTrace_NewSelection(selection, true);
            if (TormeraComponents.ItemDisplayAndPlayerBusinessLogic.isCurrentDisplayList(this))
            {
                base.applyNewSelectionToItemDisplay(selection);
            }
            updateNextAndPrevButtonsState();
        }

        public void togglePlayStopCurrentSelection()
        {
            ItemDisplayData selection = getSelectedObject();
            togglePlayStopItem(selection);
        }

        /// <summary>
        /// The checks run in order: a playing item is stopped, a broadcast item on a server list
        /// goes through the double-click handler, and any other item starts only if CanStartPlay is
        /// set. A null item, or one matching none of these, does nothing.
        /// </summary>
        public void togglePlayStopItem(ItemDisplayData item)
        {
            if (item == null)
                return;

            if (item.IsPlaying)
            {
                base.stopCurrentItem();
            }
            else if ((this.IsTormeraServerList) && (item.IsBroadcastItem))
            {
                TormeraComponents.ItemDisplayAndPlayerBusinessLogic.Instance.HandleMouseDblClick(item, this, this);
            }
            else if (item.CanStartPlay)
            {
                playDisplayItem(item, true, null);
            }
        }
    }
}
