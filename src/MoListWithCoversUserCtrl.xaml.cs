/*
 * Content control that shows a simple, cover or rich list user control according to the bound
 * DisplayType. Call init before the first view is chosen, because each child list box is
 * initialised with the stored view type, business logic and view model when it is created. Each
 * child is built on first selection and then kept, so switching back reuses it. EditItemMode
 * subscribers are held here and copied to each child's edit feature as that child is created.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using InplaceEditManager;
using MOP;
using BelsaTra.RSControls;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for MoListWithCoversUserCtrl.xaml
	/// </summary>
	public partial class MoListWithCoversUserCtrl : AbstractDynamicContentControl
	{
		MOP.MoView viewType;
		MOP.IMoTabBusinessLogic businessLogic;
		MOP.UVListViewModel viewModel;

		/// <summary>
		/// Add and remove change only the stored list. A handler reaches a child's edit feature
		/// only when that child is created.
		/// </summary>
		public event ListBoxEditItemFeature.ListBoxEditItemModeEventHandler EditItemMode
		{
			add { handlers.Add(value); }
			remove { handlers.Remove(value); }
		}

		List<ListBoxEditItemFeature.ListBoxEditItemModeEventHandler> handlers = new List<ListBoxEditItemFeature.ListBoxEditItemModeEventHandler>();

		public MoListWithCoversUserCtrl()
		{
			// SelectView reads this condition, so the DataContext's DisplayType decides which
			// child is shown.
			this.SetBinding(ConditionProperty, new System.Windows.Data.Binding("DisplayType"));
		}

		public void init(MOP.MoView viewType, MOP.IMoTabBusinessLogic businessLogic, MOP.UVListViewModel viewModel)
		{
			this.viewType = viewType;
			this.businessLogic = businessLogic;
			this.viewModel = viewModel;

			this.DataContext = viewModel;
		}

		/// <summary>
		/// Forwards focus to every child created so far, whether or not it is the one on show.
		/// </summary>
		public void onGotFocus()
		{
			if (null != simpleList)
			{
				simpleList.listBox.onGotFocus();
			}
			if (null != imageList)
			{
				imageList.listBox.onGotFocus();
			}
			if (null != richList)
			{
				richList.listBox.onGotFocus();
			}
		}

		MoSimpleListUserCtrl simpleList;
		
		MoCoversUserCtrl imageList;

		MoRichListUserCtrl richList;

		protected override UIElement SelectView()
		{
			var condition = this.GetValue(AbstractDynamicContentControl.ConditionProperty);
			if (null == condition)
			{
				return null;
			}

			// A condition of another type yields no view, the same as a null condition.
			if (condition is ViewDisplayType == false)
			{
				return null;
			}

			switch ((ViewDisplayType)Condition)
			{
				// IMAGE_AND_TEXT maps to the simple list, IMAGE_ONLY to covers and RICH_LIST to
				// the rich list. Any other value gives no view.
				case ViewDisplayType.IMAGE_AND_TEXT:
					return GetOrCreateMoSimpleListUserCtrl();
				case ViewDisplayType.IMAGE_ONLY:
					return GetOrCreateMoCoversUserCtrl();
				case ViewDisplayType.RICH_LIST:
					return GetOrCreateMoRichListUserCtrl();
			}

			return null;
		}

		private UIElement GetOrCreateMoSimpleListUserCtrl()
		{
			if (simpleList == null)
			{
				simpleList = new MoSimpleListUserCtrl();
				simpleList.listBox.init(viewType, businessLogic, viewModel);
				AttachHandlers(simpleList.listBox.ListBoxEditItemFeature);
			}

			return simpleList;
		}

		private UIElement GetOrCreateMoCoversUserCtrl()
		{
			if (imageList == null)
			{
				imageList = new MoCoversUserCtrl();
				imageList.listBox.init(viewType, businessLogic, viewModel);
				AttachHandlers(imageList.listBox.ListBoxEditItemFeature);
			}

			return imageList;
		}

		private UIElement GetOrCreateMoRichListUserCtrl()
		{
			if (null == richList)
			{
				richList = new MoRichListUserCtrl();
				richList.listBox.init(viewType, businessLogic, viewModel);
				AttachHandlers(richList.listBox.ListBoxEditItemFeature);
			}

			return richList;
		}

		/// <summary>
		/// Copies the handlers subscribed so far, in subscription order, onto one child's edit
		/// feature.
		/// </summary>
		private void AttachHandlers( ListBoxEditItemFeature f)
		{
			foreach (ListBoxEditItemFeature.ListBoxEditItemModeEventHandler h in handlers)
			{
				f.EditItemMode += h;
			}
		}
	}
}
