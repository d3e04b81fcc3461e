/*
 * Hosts a list box of queued video capture items, bound to the VideoDataModel of the capture data
 * model passed to SetDataModel, and turns the list box's selection changes and keyboard focus into
 * two direct routed events raised on this control. SetDataModel must be called before the bindings
 * show data, and it also hands the same model to the command menu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ManagedInterfaces;
using BelsaTra.Utils;
using TormeraComponents;
using Capture;


namespace CytaRo
{
	/// <summary>
	/// Interaction logic for CaptureVideoQueuedItemListControl.xaml
	/// </summary>
	public partial class CaptureVideoQueuedItemListControl : UserControl
	{
		public event RoutedEventHandler ItemSelectionChanged
		{
			add { AddHandler(ItemSelectionChangedEvent, value); }
			remove { RemoveHandler(ItemSelectionChangedEvent, value); }
		}

		void Raise_ItemSelectionChanged(Object sender)
		{
			RoutedEventArgs args = new RoutedEventArgs(CaptureVideoQueuedItemListControl.ItemSelectionChangedEvent, sender);
			RaiseEvent(args);
		}

		/// <summary>
		/// Direct routing means only handlers attached to this control instance run; the event does
		/// not bubble up to parent elements.
		/// </summary>
		public static readonly RoutedEvent ItemSelectionChangedEvent = EventManager.RegisterRoutedEvent("ItemSelectionChangedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CaptureVideoQueuedItemListControl));

		public event RoutedEventHandler OnActivated
		{
			add { AddHandler(OnActivatedEvent, value); }
			remove { RemoveHandler(OnActivatedEvent, value); }
		}

		void Raise_OnActivated(Object sender)
		{
			RoutedEventArgs args = new RoutedEventArgs(CaptureVideoQueuedItemListControl.OnActivatedEvent, sender);
			RaiseEvent(args);
		}

		public static readonly RoutedEvent OnActivatedEvent = EventManager.RegisterRoutedEvent("OnActivatedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(CaptureVideoQueuedItemListControl));

        private ICaptureDataModel _dataModel = null;
		public CaptureVideoQueuedItemListControl()
		{
			InitializeComponent();
		}
        public void SetDataModel(ICaptureDataModel dataModel)
        {
            _dataModel = dataModel;
            // A null dataModel throws here, because VideoDataModel is read from it.
            this.DataContext = _dataModel.VideoDataModel;

            commandMenuCaptureVideo.CaptureDataModel = dataModel;
        }
		public void UnselectItems()
		{
			// An index of -1 clears the selection; when an item was selected, this fires
			// listBox_SelectionChanged and so ItemSelectionChanged.
			listBox.SelectedIndex = -1;
		}
		private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			Raise_ItemSelectionChanged(this);
		}
		private void listBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			Raise_OnActivated(this);
		}
	}
}
