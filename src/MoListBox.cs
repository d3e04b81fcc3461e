/*
 * List box with in-place item editing that wraps its items in MoListBoxItem containers. It offers
 * helpers that map a routed event back to its row and view model. The edit feature is created on
 * first access, and the property and the interface method share that one instance.
 */
using System.Windows;
using System.Windows.Controls;
using InplaceEditManager;
using MOP;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
	public class MoListBox : WPFListBox, ListBoxWithEditableItems
	{
		/// <summary>
		/// Stays null until the ListBoxEditItemFeature property is first read, so read it through
		/// the property.
		/// </summary>
		protected ListBoxEditItemFeature listBoxEditItemFeature = null;

		public MoListBox()
		{ }


		ListBox ListBoxWithEditableItems.getListBox()
		{
			return this;
		}

		ListBoxEditItemFeature ListBoxWithEditableItems.getListBoxEditItemFeature()
		{
			return ListBoxEditItemFeature;
		}

		public ListBoxEditItemFeature ListBoxEditItemFeature
		{
			get
			{
				if (null == listBoxEditItemFeature)
				{
					listBoxEditItemFeature = new ListBoxEditItemFeature(this, false);
				}
				return listBoxEditItemFeature;
			}
		}

		/// <summary>
		/// Makes each row a MoListBoxItem, whose delayed double-click is reported back through
		/// OnMoMouseDoubleClick.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new MoListBoxItem();
		}

		/// <summary>
		/// Empty here. A subclass overrides it to act on a double-click that MoListBoxItem reports
		/// on mouse-up.
		/// </summary>
		public virtual void OnMoMouseDoubleClick(MoListBoxItem sender)
		{
		}

		public ListBoxItem getListBoxItem(RoutedEventArgs e)
		{
			var item = GUIUtils.FindVisualAncestorByType<ListBoxItem>(e.OriginalSource as DependencyObject);
			return item;
		}

		public MOP.UVItemViewModel getUVItemViewModel(ListBoxItem listItem)
		{
			if (null != listItem)
			{
				// A direct cast: a null DataContext yields null, and any other non-UVItemViewModel
				// throws InvalidCastException.
				MOP.UVItemViewModel item = (MOP.UVItemViewModel)listItem.DataContext;
				return item;
			}
			return null;
		}

		public FrameworkElement getAdornedElement(MOP.MoView viewType, RoutedEventArgs e)
		{
			// Row-based views return the row under the event. Property and review views return the
			// whole list box. Duplicates, tip-of-the-day and any unlisted view return null.
			switch (viewType)
			{
				case MOP.MoView.LIST:
				case MOP.MoView.RICH_LIST:
				case MOP.MoView.PLAYLIST_LEFT:
				case MOP.MoView.AUDIO_VIDEO_LIST:
					return getListBoxItem(e);

				case MOP.MoView.DUPLICATES_LIST:
				case MOP.MoView.TIP_OF_THE_DAY_LIST:
					return null;

				case MOP.MoView.ITEM_PROPERTIES:
				case MOP.MoView.REVIEW_CURRENT_LIST:
				case MOP.MoView.REVIEW_ITEM_PROPERTIES:
					return this;
			}
			return null;
		}
	}
}
