/*
 * Adapts a WPF ListBox into a playlist: it turns selected rows into display data, chooses the next
 * or previous row to select or play, and keeps the next/previous button state in step with the
 * global loop and shuffle settings. Selection changes from the list box are debounced by a timer
 * before they reach the shared display model, while a mouse press first makes this list the
 * current display list. Sequential navigation walks row indexes, wrapping around when loop-all is
 * set. Shuffle navigation draws random candidates and records each choice on a stack that previous
 * unwinds. Subclasses can change when navigation is possible and how the next index is found.
 */
namespace CytaRo {
    using BelsaTra.BaseServices.DebugUtils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TormeraBase;
    using TormeraComponents;
    using GlobalPlayer;
    using System.Diagnostics;
    using SolneTor;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows;


    public class PlayListForListBoxImpl : CommonPlayListImpl {

        /// <summary>
        /// The list box supplying rows, selection and scrolling; it is set once by InitPlayList,
        /// and every navigation method reads its Items and SelectedIndex directly.
        /// </summary>
        protected ListBox listBox = null;
        /// <summary>
        /// Passed to MultiSelectionItemDisplayData when more than one selected row yields display
        /// data.
        /// </summary>
        string multiSelectionSummaryTextKey;
        /// <summary>
        /// Shuffle history, most recent on top: getNextItemIndex pushes each shuffled choice,
        /// getPreviousItemIndex pops back through it, and GetRemainingShuffleItems reads it to
        /// avoid repeats; updateNextAndPrevButtonsState clears it whenever shuffle is off.
        /// </summary>
        protected Stack<PlayableItem> shuffleStack = new Stack<PlayableItem>();
        /// <summary>
        /// Debounces SelectionChanged: each event restarts it, so only the last change in a burst
        /// reaches onSelectionChanged.
        /// </summary>
        System.Windows.Threading.DispatcherTimer listboxSelectionChange_timer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// When true, a multi-row selection reports only its first convertible row instead of a
        /// MultiSelectionItemDisplayData.
        /// </summary>
        public bool dontUseMultiSelectionItemDisplayData = false;

        /// <summary>
        /// Names of the plugins already asked for a playable source of this list's items; they
        /// belong to the list's current content.
        /// </summary>
        protected HashSet<string> askedPlugins = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Forgets which plugins were asked, so the next play asks them again (the list shows new
        /// content).
        /// </summary>
        public void ResetAskedPlugins() {
            askedPlugins.Clear();
        }
        public PlayListForListBoxImpl(string name, string multiSelectionSummaryTextKey, ListBox listBox, ICustomLivePlayer customLivePlayer=null)
            : base(name) {
            // customLivePlayer is a base-class field; it is assigned before the list box is hooked
            // up.
            this.customLivePlayer = customLivePlayer;
            this.multiSelectionSummaryTextKey = multiSelectionSummaryTextKey;
            InitPlayList(listBox);
        }

        void InitPlayList(ListBox listBox) {
            this.listBox = listBox;
            this.listBox.SelectionChanged += listBox_SelectionChanged;
            this.listBox.MouseDoubleClick += listBox_MouseDoubleClick;
            this.listBox.PreviewMouseDown += listBox_PreviewMouseDown;

             // Example: three SelectionChanged events 100 ms apart restart the timer each time, so
             // a single tick fires 300 ms after the third.
             listboxSelectionChange_timer.Interval = TimeSpan.FromMilliseconds(300);
             listboxSelectionChange_timer.Tick += listboxSelectionChangeTimer_Tick;

        }
        void listBox_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            // Only a press on a list that is not yet the current display list takes this path;
            // otherwise the debounced SelectionChanged path alone handles the selection.
            if (ItemDisplayAndPlayerBusinessLogic.Instance.DisplayItem_DataModel.CurrentDisplayList != this) {
                ItemDisplayAndPlayerBusinessLogic.Instance.DisplayItem_DataModel.CurrentDisplayList = this;

                // because we did not apply the actual selection yet the onSelectionChanged will only work correct when called async ( with Dispatcher ):
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => { onSelectionChanged(); }));
            }
        }         
       
        void listboxSelectionChangeTimer_Tick(object sender, EventArgs e) {
            // Stopped first so one burst yields one call instead of a call every interval.
            listboxSelectionChange_timer.Stop();
            onSelectionChanged();
        }

        void listBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            // DontSendSelectionChange suppresses exactly one event: it is reset after each event,
            // whether or not the timer was restarted.
            if (!DontSendSelectionChange) {
                //to get rid of multiple selection change reset selected item in ItemDisplayAndPlayerBusinessLogic
                listboxSelectionChange_timer.Stop();
                listboxSelectionChange_timer.Start();
            }
            DontSendSelectionChange = false;
        }



        /// <summary>
        /// Reads the selection and traces it. While this list is the current display list, it
        /// applies the selection when forced, or when the current display item is a multi-selection
        /// that already contains it.
        /// </summary>
        public void onSelectionChanged(bool forceApplySelection) {
            ItemDisplayData itemDisplayData = getSelectedObject();
            WriteTrace_NewSelection(itemDisplayData,false);
            if (ItemDisplayAndPlayerBusinessLogic.isCurrentDisplayList(this)) {
                MultiSelectionItemDisplayData msitem = GlobalItemDisplayDataModel.Instance.CurrentDisplayItem as MultiSelectionItemDisplayData;

                //changed for Multipleselections: if msitem != null, selecting an item in the PlayList immediately shall not change the anchor object for multi selection, but shall select it:
                if (forceApplySelection || msitem != null && msitem.Contains(itemDisplayData))
                     applyNewSelectionToItemDisplay(itemDisplayData);
            }
        }

        /// <summary>
        /// With more than one selected row, rows are de-duplicated and converted, and rows that
        /// convert to null are dropped before choosing between a single result and a
        /// multi-selection.
        /// </summary>
        protected override ItemDisplayData getSelectedObject() {
            if (listBox.SelectedItems.Count > 1) {

                // Distinct runs before ToDictionary so a row listed twice cannot raise a
                // duplicate-key error; the second ToDictionary keeps only rows with display data.
                Dictionary<IItemDisplayDataProvider, ItemDisplayData> selectedDisplayItems = listBox.SelectedItems
                     .OfType<IItemDisplayDataProvider>()
                     .Distinct()
                     .ToDictionary(i => i, i => convertToItemDisplayData(i))
                     .Where(p => p.Value != null).ToDictionary(p => p.Key, p => p.Value);

                // If at most one row converted, or multi-selection data is turned off, the first
                // pair is returned; with no pairs, FirstOrDefault yields a default pair whose
                // Value is null.
                if (this.dontUseMultiSelectionItemDisplayData || selectedDisplayItems.Count<=1) {
                    var pair =selectedDisplayItems.FirstOrDefault();
                    return pair.Value;
                }


                //set selected PlayableItems attached to Tab if item from PlayingTracks tab was attached

                foreach (KeyValuePair<IItemDisplayDataProvider, ItemDisplayData> pair in selectedDisplayItems.Where(p => p.Key is PlayableItem))
                    pair.Value.setAttachedTabPlayingItem( pair.Key as PlayableItem);

                // Built from every row that converted, using the summary text key given to the
                // constructor.
                return new MultiSelectionItemDisplayData(selectedDisplayItems.Values.ToList(), multiSelectionSummaryTextKey);
            }
            // One selected row or none: SelectedItem is converted directly, which may give null.
            return convertToItemDisplayData(listBox.SelectedItem);
        }

        void listBox_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            Trace.WriteLine("=====listBox_MouseDoubleClick====");
            // A double click toggles play or stop of the current selection through the base class.
            togglePlayStopCurrentSelection();
        }

        /// <summary>
        /// Recomputes CanPlayPrevious and CanPlayNext from the row count, the selection count and
        /// the global loop and shuffle modes; Tormera server lists are left untouched.
        /// </summary>
        public sealed override void updateNextAndPrevButtonsState() {
            if (IsTormeraServerList)
                return;

			int playingItemCount = listBox.Items.Count;
            LoopPlayMode loopPlayMode = GlobalPlayerControlsDataModel.Instance.LoopPlayState;
            bool isShuffeling        = GlobalPlayerControlsDataModel.Instance.UseShuffle();

            // No more than 1 item? No next and previous
            bool moreThan1i = playingItemCount > 1 && listBox.SelectedItems.Count <= 1;
			// Both buttons are disabled with one row or fewer, with several rows selected, or in
			// LOOP_ONE mode.
			if (!moreThan1i || loopPlayMode == LoopPlayMode.ONE) {
				CanPlayPrevious = CanPlayNext = false;
				return;
			}

			if (isShuffeling) {
				// NOTE: this assumes that the next shuffle index can always be returned, even for the forward button

				// Do we have songs in our stack we can go backwards to?
				int iShuffleNext = GetNextShuffleIndex(loopPlayMode == LoopPlayMode.LOOP_ALL);
				// Previous is possible only while shuffle history remains.
				CanPlayPrevious = shuffleStack.Count > 0;
				CanPlayNext = iShuffleNext >= 0 && iShuffleNext != listBox.SelectedIndex;
			}

			else {
				// Leaving shuffle mode discards the shuffle history.
				shuffleStack.Clear();

				// Get indexes
				int iCurrentPlaying = listBox.SelectedIndex;
				int iPrevIndex = getNextOrPrevIndex(iCurrentPlaying, false/*next*/, true/*playableOnly*/, false);
				int iNextIndex = getNextOrPrevIndex(iCurrentPlaying, true/*next*/, true/*playableOnly*/, false);

				if (loopPlayMode == LoopPlayMode.LOOP_ALL) {
					// A wrapped walk can land back on the current row, so a result equal to it
					// means there is no other track.
					CanPlayPrevious = iPrevIndex >= 0 && iPrevIndex != iCurrentPlaying;
					CanPlayNext = iNextIndex >= 0 && iNextIndex != iCurrentPlaying;
				}
				else {
					// Without LOOP_ALL the walk stops at the list ends; example: with 5 rows and
					// row 4 selected, the forward search leaves the range at index 5 and returns
					// -1, which disables Next.
					CanPlayPrevious = iPrevIndex >= 0 && iPrevIndex < iCurrentPlaying;
					CanPlayNext = iNextIndex >= 0 && iNextIndex > iCurrentPlaying;
				}
			}
        }

        /// <summary>
        /// Selects the row holding the item, or clears the selection when the item is absent or
        /// null (index -1), then makes the item's display data the current display item for this
        /// list.
        /// </summary>
        public override void selectCurrentDisplayItem(PlayableItem item) {

            int index = getIndexOf(item);

            listBox.SelectedIndex = index;
            if (index != -1)
                listBox.ScrollIntoView(listBox.Items[index]);

            ItemDisplayAndPlayerBusinessLogic.Instance.setCurrentDisplayItem(this, item != null ? item.getDisplayItem() : null);
        }

        /// <summary>
        /// Navigation needs at least one row here; a subclass can raise the minimum.
        /// </summary>
        protected virtual bool CanNextPrev { get { return listBox.Items.Count > 0; } }

        /// <summary>
        /// Chooses the row that previous goes to. That is the current row in LOOP_ONE, the last
        /// still-listed shuffle choice when shuffling, and otherwise the nearest earlier row found
        /// by the walk. It returns -1 when nothing qualifies.
        /// </summary>
        private int getPreviousItemIndex(PlayableItem currentItem,bool playableOnly) {
            if (!CanNextPrev) return -1;

            int resultIndex = -1;
            LoopPlayMode loopPlayState = GlobalPlayerControlsDataModel.Instance.LoopPlayState;
            int playingIndex = getIndexOf(currentItem);

            if (loopPlayState == LoopPlayMode.ONE) {
                if (playingIndex != -1)
                    resultIndex = playingIndex;
            }
            else if (GlobalPlayerControlsDataModel.Instance.UseShuffle()) {
                // Dequeue shuffle index
                while (shuffleStack.Count > 0 && shuffleStack.Peek() == currentItem)
                    shuffleStack.Pop();

                // Entries equal to the current item were popped just above. This loop then pops
                // until an entry is still found in the list, so entries for rows no longer present
                // are discarded, and the returned item leaves the stack; an empty stack gives -1.
                for (resultIndex = -1; shuffleStack.Count > 0 && resultIndex == -1; resultIndex = getIndexOf(shuffleStack.Pop()))
                    ;
            }
            else {
                // An item that is not in the list makes the walk start from row 0.
                if (playingIndex == -1)
                    playingIndex = 0;
                resultIndex = getNextOrPrevIndex(playingIndex, false,playableOnly,false);
            }
            return resultIndex;
        }

        /// <summary>
        /// Mirrors getPreviousItemIndex for the forward direction; in shuffle mode it also records
        /// the choice on shuffleStack, and withError is handed on to getNextOrPrevIndex.
        /// </summary>
        private int getNextItemIndex(PlayableItem currentItem,bool playableOnly,bool withError) {
            if (!CanNextPrev) return -1;

            int resultIndex = -1;
            LoopPlayMode loopPlayState = GlobalPlayerControlsDataModel.Instance.LoopPlayState;
            if (loopPlayState == LoopPlayMode.ONE) {
                int playingIndex = getIndexOf(currentItem);
                if (playingIndex != -1)
                    resultIndex = playingIndex;
            }
            else if (GlobalPlayerControlsDataModel.Instance.UseShuffle()) {

                // On the first shuffled step, the current item is pushed first if it is playing or
                // can start, so previous can return to it and loop-all counting sees it as played.
                if (shuffleStack.Count == 0 && ((currentItem?.IsPlaying ?? false) || (currentItem?.CanStartPlay ?? false)))
                    shuffleStack.Push(currentItem);

                resultIndex = GetNextShuffleIndex(loopPlayState == LoopPlayMode.LOOP_ALL);
                if (resultIndex != -1) {
                    // The candidates come from PlayableItem rows only, so this cast yields the
                    // chosen item.
                    PlayableItem curItem = listBox.Items[resultIndex] as PlayableItem;
                    shuffleStack.Push(curItem);
                }
            }
            else {
                int playingIndex = getIndexOf(currentItem);
                if (playingIndex == -1)
                    playingIndex = 0;
                resultIndex = getNextOrPrevIndex(playingIndex, true,playableOnly,withError);
            }
            return resultIndex;
        }

        /// <summary>
        /// Candidates are PlayableItem rows that can start or are already playing, minus the
        /// selected row's item and items already shuffled. Without loop, every stacked item is
        /// excluded, so a full pass ends with no candidates. With loop, once the stack holds as
        /// many distinct items as there are candidates, only the least-played stay eligible;
        /// example: stack A,B,A,C over candidates A,B,C gives counts 2,1,1, so A is excluded and B
        /// or C comes next.
        /// </summary>
        private List<PlayableItem> GetRemainingShuffleItems(bool loop) {
            // Items that can be played
            var remainingItems = listBox.Items.OfType<PlayableItem>().Where(item => (item.CanStartPlay || item.IsPlaying)).ToList();

            // The selected item is always excluded
            List<PlayableItem> excluded = new List<PlayableItem>() {  listBox.SelectedItem as PlayableItem };

            if (loop) {
                // Count how often each item in the shuffle stack has been played
                var shuffleItemsCounts = shuffleStack.GroupBy(i => i).ToDictionary(g => g.Key, g => g.Count());
                if (shuffleItemsCounts.Any()) {
                    int minCount = shuffleItemsCounts.Values.Min();
                    if (shuffleItemsCounts.Count != remainingItems.Count)
                        // Not all items have been played yet, exclude all in shuffle stack
                        excluded.AddRange(shuffleStack);
                    else
                        // All items have been played, exclude those played more often than the least played ones
                        excluded.AddRange(shuffleItemsCounts.Where(p => p.Value != minCount).Select(p => p.Key));
                }
            } else
            excluded.AddRange(shuffleStack);
            // Except also removes duplicates from the result.
            var tracksToPlay = remainingItems.Except(excluded).ToList();
            return tracksToPlay;
        }
        /// <summary>
        /// Picks a random row among the remaining shuffle candidates, or returns -1 when none
        /// remain; a new Random is created on each call.
        /// </summary>
        private int GetNextShuffleIndex(bool loop) {
            var tracksToPlay = GetRemainingShuffleItems(loop);

            if (tracksToPlay.Count == 0)
                return -1;
            else
                return getIndexOf(tracksToPlay[new Random().Next(tracksToPlay.Count)]);
        }
        /// <summary>
        /// Walks from currentIndex one row at a time in the chosen direction and returns the first
        /// row with display data, which must also be able to start when playableOnly is set. It
        /// stops after itemsCount steps or on reaching currentIndex. At a list end it wraps in
        /// LOOP_ALL and gives up otherwise. withError is passed on for overrides such as the
        /// search-tracks list.
        /// </summary>
        protected virtual int getNextOrPrevIndex(int currentIndex, bool next,bool playableOnly, bool withError) {
            int resultIndex = -1;
            int itemsCount = listBox.Items.Count;
            int nowIndex = currentIndex;
            int increment = next ? 1 : -1;

            int index = nowIndex + increment;
            int steps = 0;
            while (index != currentIndex && steps++ < itemsCount) {
                if (index < 0 || index >= itemsCount) {
                    // Example with 4 rows: stepping forward from 3 gives 4, wrapped to 0; stepping
                    // back from 0 gives -1, wrapped to (-1+4)%4 = 3.
                    if (GlobalPlayerControlsDataModel.Instance.LoopPlayState == LoopPlayMode.LOOP_ALL)
                        index = (index + itemsCount) % itemsCount;
                    else
                        break;
                }
                PlayableItem item = convertToItemDisplayData(listBox.Items[index]);
                if (item != null) {
                    if(!playableOnly) {
                        resultIndex = index;
                        break;
                    }
                    if (item.CanStartPlay) {
                        resultIndex = index;
                        break;
                    }
                }
                index += increment;
            }
            return resultIndex;
        }


        /// <summary>
        /// Lets the base class handle the uid, then selects and scrolls to the row that
        /// livingItemIndexHelper reports, when it finds one.
        /// </summary>
        public override void selectItemBasedOnUId(string uid) {

            base.selectItemBasedOnUId(uid);

            
            if(livingItemIndexHelper!=null  ) {
                int item_index = livingItemIndexHelper.getLivingItemIndexInList(uid);
                if (item_index >= 0) {
                    listBox.SelectedIndex = item_index;
                    listBox.ScrollIntoView(listBox.Items[item_index]);
                }
            }
            // Clears the one-shot suppression flag even when no selection change happened, so it
            // cannot swallow a later event.
            DontSendSelectionChange = false;
        }

        public override ItemDisplayData selectNextItem(PlayableItem currentItem,bool playableOnly, bool withError) {
            return selectNextOrPrevItem(currentItem, true, playableOnly, withError);
        }

        public override ItemDisplayData selectPreviousItem(PlayableItem currentItem,bool playableOnly) {
            return selectNextOrPrevItem(currentItem, false,playableOnly,false);
        }

        /// <summary>
        /// Same as the other overload with the first two arguments swapped.
        /// </summary>
        public ItemDisplayData selectNextOrPrevItem(bool next, PlayableItem currentItem, bool playableOnly, bool withError) {
            return selectNextOrPrevItem(currentItem, next, playableOnly, withError);
        }

        /// <summary>The rows of the list box, in their order.</summary>
        public override System.Collections.IEnumerable getItems() {
            return listBox.Items;
        }

        /// <summary>
        /// Selects and scrolls to the chosen row and returns its display data, or null when no row
        /// qualifies; the button state is refreshed either way.
        /// </summary>
        public ItemDisplayData selectNextOrPrevItem(PlayableItem currentItem, bool next,bool playableOnly, bool withError) {
            ItemDisplayData retVal = null;
            int index = next ? getNextItemIndex(currentItem,playableOnly, withError) : getPreviousItemIndex(currentItem,playableOnly);
            if (-1 != index) {
                listBox.SelectedIndex = index;
                object itemObject = listBox.Items[index];
                listBox.ScrollIntoView(itemObject);
                retVal = convertToItemDisplayData(itemObject);
            }
            updateNextAndPrevButtonsState();
            return retVal;
        }

        /// <summary>
        /// Finds the row whose display data resolves to playableItem. The selected row is checked
        /// first, then all rows are scanned in order; null or an absent item gives -1.
        /// </summary>
        protected int getIndexOf(PlayableItem playableItem) {
            if (playableItem != null) {
                if (convertToItemDisplayData(listBox.SelectedItem) == playableItem)
                    return listBox.SelectedIndex;

                ItemCollection items = listBox.Items;
                for (int i=0;i<items.Count;i++) {
                    ItemDisplayData iData = convertToItemDisplayData(items[i]);
                    if (iData != null && iData.getPlayableItem() == playableItem)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first row whose converted display data equals displayItem, or -1.
        /// </summary>
        public int getIndexOfDisplayItem(ItemDisplayData displayItem) {
            if (displayItem != null) {
                ItemCollection items = listBox.Items;
                for (int i=0;i<items.Count;i++) {
                    if (displayItem == convertToItemDisplayData(items[i]))
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Needs at least two rows and considers only rows that can start. After a successful play,
        /// the global player model is told which item is playing; otherwise null is returned.
        /// </summary>
        protected ItemDisplayData startPlayNextOrPrev(PlayableItem currentPlayingItem, bool next, bool popUpVideoWindow,bool withError) {
            if (listBox.Items.Count > 1) {
                int index = next ? getNextItemIndex(currentPlayingItem, true,withError) : getPreviousItemIndex(currentPlayingItem,true);
                if (-1 != index) {
                    ItemDisplayData disItem = convertToItemDisplayData(listBox.Items[index]);
                    if (disItem != null && playPlayableItem(disItem, popUpVideoWindow, next)) {
                        // Let global player control data model know what item is being played, should go after playing item
                        GlobalPlayerControlsDataModel.Instance.setPlayingItemNEW(disItem);
                        return disItem;
                    }
                }
            }
            return null;
        }

        protected override ItemDisplayData startPlayPrev(PlayableItem currentPlayingItem) {
            // Previous always pops up the video window and never uses the with-error search.
            return startPlayNextOrPrev(currentPlayingItem, false, true,false);
        }

        protected override ItemDisplayData startPlayNext(PlayableItem currentPlayingItem, bool popUpVideoWindow, bool withError) {
            return startPlayNextOrPrev(currentPlayingItem, true, popUpVideoWindow, withError);
        }

        /// <summary>
        /// Focuses the list box within its focus scope, then tries rows from the top, selecting
        /// each one, until one plays. If none plays, the last row tried stays selected.
        /// </summary>
        public void setFocusAndPlayFirstAvailableItem(bool popUpVideoWindow) {
            //make sure it is focused:
            var scope = FocusManager.GetFocusScope(listBox);
            FocusManager.SetFocusedElement(scope, listBox);
            for (int i=0;i<listBox.Items.Count;i++) {
                listBox.SelectedIndex = i;
                var displayItem= getSelectedObject();
                bool success = false;
                if(displayItem!=null) {
                    PlayableItem playableItem = displayItem.getPlayableItem();
                    // IsPlayCommandInProgress is set only around the display, playing-item and
                    // play calls, and it is reset before the next row is tried.
                    GlobalPlayerControlsDataModel.Instance.IsPlayCommandInProgress = true;
                    ItemDisplayAndPlayerBusinessLogic.Instance.setCurrentDisplayItem(this, getSelectedObject());
                    ItemDisplayAndPlayerBusinessLogic.Instance.setCurrentPlayingItemX(this, playableItem);
                    success = playPlayableItem(playableItem, popUpVideoWindow);
                    GlobalPlayerControlsDataModel.Instance.IsPlayCommandInProgress = false;
                }
                if (success)
                    return;
            }
        }

        /// <summary>
        /// Also true when no list box is attached.
        /// </summary>
        public override bool isEmpty() {
            return null == listBox || listBox.Items.IsEmpty;
        }

        /// <summary>
        /// Steps one row with wraparound; example with 5 rows: 4 forward gives 5 % 5 = 0, and 0
        /// back gives -1 + 5 = 4. At least one row is required, since zero rows would make the
        /// modulo divide by zero.
        /// </summary>
        protected int incrementOrDecrementIndex(int index, bool increment) {
            int itemCount = listBox.Items.Count;
            if (increment)
                index++;
            else
                index--;
            if (index < 0)
                return index + itemCount;
            else
                return index % itemCount;
        }
    }
}
