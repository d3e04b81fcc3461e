using Capture;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace CytaRo.TabCapture.Common
{
	/// <summary>
	/// The class implements a custom collection that combines ObservableCollection from different sources.
	/// </summary>
	/// <typeparam name="T">The type of items stored in the collection.</typeparam>
	public class MergedObservableCollection<T> : ObservableCollection<T>
	{
		/// <summary>
		/// Represents a method that handles NotifyCollectionChanged event of merged collections.
		/// </summary>
		/// <param name="subcollectionNumber">Number of changed collection.</param>
		/// <param name="args">NotifyCollectionChangedEventArgs containing information about changes in merged ObservableCollection.</param>
		public delegate void MergedCollectionChanged(int subcollectionNumber, NotifyCollectionChangedEventArgs args);

		/// <summary>
		/// Raised after one of the sub-collections has changed.
		/// </summary>
		public event MergedCollectionChanged OnMergedCollectionChanged;

		/// <summary>
		/// Set during bulk operations so per-item changes neither raise events nor echo back
		/// through the sub-collection handlers.
		/// </summary>
		private bool suppressNotification;

		/// <summary>
		/// The first observable sub-collection.
		/// </summary>
		public ObservableCollection<T> SubCollection1 { get; private set; }

		/// <summary>
		/// The second observable sub-collection.
		/// </summary>
		public ObservableCollection<T> SubCollection2 { get; private set; }


		/// <summary>
		/// Initializes a new instance of the <see cref="MergedObservableCollection&lt;T&gt;" /> class based on ObservableCollection sources passed as parameters.
		/// </summary>
		/// <param name="subCollection1">The subcollection1.</param>
		/// <param name="subCollection2">The subcollection2.</param>
		public MergedObservableCollection(ObservableCollection<T> subCollection1, ObservableCollection<T> subCollection2)
		{
			SubCollection1 = subCollection1;
			SubCollection2 = subCollection2;

			AddItems(SubCollection1);
			AddItems(SubCollection2);

			// subscribe to CollectionChanged on source collections
			SubCollection1.CollectionChanged += OnSubCollection1Changed;
			SubCollection2.CollectionChanged += OnSubCollection2Changed;
		}

		/// <summary>
		/// The merged collection's NotifyCollectionChanged event is raised when items are added, removed or cleared from the collection.
		/// </summary>
		public override event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>
		/// Raises the CollectionChanged event unless notifications are suppressed.
		/// </summary>
		/// <param name="e">NotifyCollectionChangedEventArgs containing information about changes in collection.</param>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (!suppressNotification)
			{
				base.OnCollectionChanged(e);
				// The overridden event is raised here by hand, since the base class raises only
				// its own event.
				CollectionChanged?.Invoke(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="E:CollectionChanged" /> event for each subscriber individually; subscribed collection views are refreshed instead.
		/// </summary>
		/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
		protected virtual void OnCollectionChangedMultiItem(NotifyCollectionChangedEventArgs e)
		{
			NotifyCollectionChangedEventHandler eventHandler = CollectionChanged;
			if (eventHandler != null)
			{
				// Handlers are called one at a time so that collection views, which cannot take
				// multi-item change events, are refreshed instead.
				foreach (Delegate listener in eventHandler.GetInvocationList())
				{
					// If it is a CollectionView, just call refresh. Don't bother with the grunt work
					ICollectionView cv = listener.Target as ICollectionView;
					if (cv != null)
					{
						cv.Refresh();
					}
					else
					{
						NotifyCollectionChangedEventHandler handler = (NotifyCollectionChangedEventHandler)listener;
						handler(this, e);
					}
				}
			}
		}

		private void OnSubCollection1Changed(object source, NotifyCollectionChangedEventArgs args)
		{
			if (!suppressNotification)
			{
				SubCollectionChanged(source, 1, args);
			}
		}

		private void OnSubCollection2Changed(object source, NotifyCollectionChangedEventArgs args)
		{
			if (!suppressNotification)
			{
				SubCollectionChanged(source, 2, args);
			}
		}

		private void SubCollectionChanged(object source, int subcollectionNumber, NotifyCollectionChangedEventArgs args)
		{
			switch (args.Action)
			{
				case NotifyCollectionChangedAction.Add:
					if (subcollectionNumber == 1)
					{
						// Items from sub-collection 1 keep their index because that collection
						// always comes first in the merged list; items from sub-collection 2 are
						// appended.
						AddItemsByIndex(args.NewItems.Cast<T>(), args.NewStartingIndex);
					}
					else
					{
						AddItems(args.NewItems.Cast<T>());
					}
					break;

				case NotifyCollectionChangedAction.Remove:
					RemoveItems(args.OldItems.Cast<T>());
					break;

				case NotifyCollectionChangedAction.Reset:
					Clear();
					AddItems(SubCollection1);
					AddItems(SubCollection2);
					break;

				case NotifyCollectionChangedAction.Replace:
					RemoveItems(args.OldItems.Cast<T>());
					AddItemsByIndex(args.NewItems.Cast<T>(), subcollectionNumber == 1 ? args.NewStartingIndex : SubCollection1.Count + args.NewStartingIndex);
					break;

				case NotifyCollectionChangedAction.Move:
					MoveItems(args);
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}

			OnMergedCollectionChanged?.Invoke(subcollectionNumber, args);
		}

		/// <summary>
		/// Adds a range of items to the end of the given sub-collection's part of the merged collection.
		/// </summary>
		/// <param name="subcollectionNumber">Number of sub collection to which the item will be added.</param>
		/// <param name="itemsToAdd">List of items to add.</param>
		public void AddRange(int subcollectionNumber, IList<T> itemsToAdd)
		{
			// The items go into the merged list and the sub-collection directly, with the
			// sub-collection handlers muted, so each item is added once and a single event
			// follows.
			suppressNotification = true;
			foreach (T item in itemsToAdd)
			{
				Insert(subcollectionNumber == 1 ? SubCollection1.Count : Count, item);
				if (subcollectionNumber == 1)
				{
					SubCollection1.Add(item);
				}
				else if (subcollectionNumber == 2)
				{
					SubCollection2.Add(item);
				}
			}
			suppressNotification = false;

			if (itemsToAdd.Any())
			{
				OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsToAdd.ToList()));
				OnMergedCollectionChanged?.Invoke(subcollectionNumber, null);
			}
		}

		/// <summary>
		/// Removes a range of items from the observable merged collection.
		/// </summary>
		/// <param name="subcollectionNumber">Number of sub collection from which the item will be removed.</param>
		/// <param name="itemsToRemove">List of items to remove.</param>
		public void RemoveRange(int subcollectionNumber, IList<T> itemsToRemove)
		{
			suppressNotification = true;
			foreach (T item in itemsToRemove)
			{
				Remove(item);
				if (subcollectionNumber == 1)
				{
					SubCollection1.Remove(item);
				}
				else if (subcollectionNumber == 2)
				{
					SubCollection2.Remove(item);
				}
			}
			suppressNotification = false;

			if (itemsToRemove.Any())
			{
				OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemsToRemove.ToList()));
				OnMergedCollectionChanged?.Invoke(subcollectionNumber, null);
			}
		}

		/// <summary>
		/// Removes all items from one of the observable sub-collections.
		/// </summary>
		/// <param name="subcollectionNumber">Number of sub-collection to remove all elements.</param>
		public void RemoveAllItems(int subcollectionNumber)
		{
			if (this.Count == 0)
			{
				return;
			}

			suppressNotification = true;
			IList<T> listItems = null;

			if (subcollectionNumber == 1)
			{
				// The sub-collection is copied because RemoveRange removes items from it while
				// iterating the list.
				listItems = SubCollection1.ToList();
			}

			if (subcollectionNumber == 2)
			{
				listItems = SubCollection2.ToList();
			}

			if (listItems != null && listItems.Count > 0)
			{
				RemoveRange(subcollectionNumber, listItems);
			}

			suppressNotification = false;

			return;
		}

		private void AddItemsByIndex(IEnumerable<T> items, int startIndex)
		{
			foreach (T item in items)
			{
				Insert(startIndex, item);
				startIndex++;
			}
		}

		private void AddItems(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				Add(item);
			}
		}

		private void RemoveItems(IEnumerable<T> items)
		{
			foreach (T item in items)
			{
				Remove(item);
			}
		}

		private void MoveItems(NotifyCollectionChangedEventArgs args)
		{
			int oldIndex = args.OldStartingIndex;
			int newIndex = args.NewStartingIndex;
			if (args.NewItems != null && args.NewItems.Count > 0
				&& args.OldItems != null && args.OldItems.Count > 0)
			{
				var capturedItem = args.NewItems[0] as CapturedItem;
				if (capturedItem != null && capturedItem.IsQueuedItem)
				{
					// Items marked as queued are taken to be in sub-collection 2, so their indices
					// are shifted by the size of sub-collection 1.
					oldIndex += SubCollection1.Count;
					newIndex += SubCollection1.Count;
				}
			}

			Move(oldIndex, newIndex);
		}

		/// <summary>
		/// Removes all items from the merged collection.
		/// </summary>
		protected override void ClearItems()
		{
			if (this.Count == 0)
			{
				return;
			}

			// The items are copied before clearing so the event can still report what was removed.
			var removedItems = new List<T>(this);

			suppressNotification = true;
			base.ClearItems();
			suppressNotification = false;

			// Raise a "multi-item" event.
			OnCollectionChangedMultiItem(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removedItems));
		}
	}
}
