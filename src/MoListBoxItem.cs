/*
 * List box item that can defer left-button handling until mouse-up. On preview mouse-down, a
 * double-click or a press on an already selected row is marked handled and remembered in a flag.
 * The next preview mouse-up replays the base mouse-down for the deferred press, or passes the
 * double-click to the parent MoListBox. Presses that start inside a button are left alone. With
 * the feature off, each handler just calls its base.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
	public class MoListBoxItem : WPFListBoxItem
	{
		/// <summary>
		/// Both flags are cleared at each new mouse-down and consumed by the next preview mouse-up,
		/// so a stale flag never carries over.
		/// </summary>
		bool delayedLeftMouseDown = false;
		bool delayedLeftMouseDoubleClick = false;

		bool enableFocusSelectionHandlingFeature = true;

		public MoListBoxItem() : base(false)
		{ }

		public bool EnableFocusSelectionHandlingFeature
		{
			get { return enableFocusSelectionHandlingFeature; }
			set { enableFocusSelectionHandlingFeature = value; }
		}

		protected bool isFromButton(RoutedEventArgs e)
		{
			DependencyObject originalSource = (DependencyObject)e.OriginalSource;
			// Text elements such as Run are not Visuals and cannot start a visual-tree search. The
			// loop climbs the logical tree until it reaches something that is not a bare Inline.
			while (originalSource != null && (originalSource is Inline) && !(originalSource is Visual))
			{
				originalSource = LogicalTreeHelper.GetParent(originalSource);
			}

			var button = GUIUtils.FindVisualAncestorByType<ButtonBase>(originalSource);
			return null != button;
		}

		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			MOP.UVItemViewModel item = (MOP.UVItemViewModel)this.DataContext;
			// Runs on every left press, before the feature check, so the concept is set even when
			// the press is swallowed below.
			MOP.MoTormeraConceptUtils.setConcept(item);

			if (!enableFocusSelectionHandlingFeature)
			{
				base.OnPreviewMouseLeftButtonDown(e);
			}
			else
			{
				delayedLeftMouseDown = false;
				delayedLeftMouseDoubleClick = false;

				if (isFromButton(e))
				{
					return;
				}

				// ClickCount is 2 on the second press of a double-click. Handling it here keeps
				// the base from selecting on it.
				if (e.ClickCount > 1)
				{
					delayedLeftMouseDoubleClick = true;
					e.Handled = true;
				}
				else if (IsSelected)
				{
					delayedLeftMouseDown = true;
					e.Handled = true;
				}
				else
				{
					base.OnPreviewMouseLeftButtonDown(e);
				}
			}
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			if (!enableFocusSelectionHandlingFeature)
			{
				base.OnMouseLeftButtonDown(e);
			}
			else
			{
				// ClickedOnAllItem is true only for an unmodified click on the all item. Any
				// keyboard modifier clears it.
				if (!MoViewBehaviour.existKeyboardModifiers())
				{
					MOP.UVItemViewModel item = (MOP.UVItemViewModel)this.DataContext;
					MOP.MoTabHolder.ClickedOnAllItem = item.IsAllItem;
				}
				else
				{
					MOP.MoTabHolder.ClickedOnAllItem = false;
				}

				base.OnMouseLeftButtonDown(e);
			}
		}

		protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			if (!enableFocusSelectionHandlingFeature)
			{
				base.OnPreviewMouseLeftButtonUp(e);
				return;
			}

			if (delayedLeftMouseDown)
			{
				delayedLeftMouseDown = false;
				// Replays the deferred press through the base mouse-down, using the mouse-up
				// event's arguments.
				base.OnMouseLeftButtonDown(e);
				e.Handled = true;
			}
			else if (delayedLeftMouseDoubleClick)
			{
				delayedLeftMouseDoubleClick = false;
				// If the container is not inside a MoListBox, the double-click is dropped and the
				// event stays unhandled.
				MoListBox parentListBoxCtrl = ItemsControl.ItemsControlFromItemContainer(this) as MoListBox;
				if (parentListBoxCtrl != null)
				{
					parentListBoxCtrl.OnMoMouseDoubleClick(this);
					e.Handled = true;
				}
			}
			else
			{
				base.OnPreviewMouseLeftButtonUp(e);
			}
		}

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
		}
	}
}
